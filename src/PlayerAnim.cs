using UnityEngine;

/// <summary>
/// On touching the player, fires the event and moves the player to PosC.
/// </summary>
public class PlayerAnim : MonoBehaviour {

	public UnityEngine.Events.UnityEvent OnPlayerFucn;
	public Transform PosC;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			// The event fires before the player is moved, so listeners still see the old position.
			OnPlayerFucn.Invoke ();

			other.gameObject.transform.position = PosC.position;
		}
	}
}
