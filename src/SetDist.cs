using UnityEngine;

/// <summary>
/// Invokes OnChaseStop once, the first time the player comes within 3 units.
/// </summary>
public class SetDist : MonoBehaviour
{
	public Transform PlayerC;
	public float Dist;
	public bool StopChase;
	public UnityEngine.Events.UnityEvent OnChaseStop;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Dist = Vector3.Distance (transform.position, PlayerC.position);
		if (Dist < 3 && !StopChase) 
		{
			StopChase = true;

			OnChaseStop.Invoke ();
		}
	}
}
