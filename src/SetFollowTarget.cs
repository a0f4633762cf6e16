using UnityEngine;

/// <summary>
/// Within 15 units, sets this object as the target's followTarget, only once.
/// </summary>
public class SetFollowTarget : MonoBehaviour
{
	public Transform Target;
	public float Dist;
	public bool AsinedTarget;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Dist = Vector3.Distance (transform.position, Target.position);
		if (Dist < 15 && !AsinedTarget) 
		{
			AsinedTarget = true;

			// The target must carry an AIfriendC, or this line throws.
			Target.GetComponent <AIfriendC>().followTarget = this.transform;
		}
	}
}
