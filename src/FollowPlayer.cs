using UnityEngine;

/// <summary>
/// Runs toward the player and idles once within TargetStopDist.
/// </summary>
public class FollowPlayer : MonoBehaviour
{
	// The speed of this object
	public float speed;

	private Animator anim;
	public Transform PlayerC;
	public float Dist;
	public int TargetStopDist;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void LateUpdate () 
	{

		Dist = Vector3.Distance (transform.position, PlayerC.transform.position);

		// At exactly TargetStopDist neither branch runs and the current animation keeps playing.
		if (Dist < TargetStopDist) 
		{
			anim.Play ("Idle");
		}

		if (Dist > TargetStopDist)
		{
			// The step size is equal to speed times frame time.
			float step = speed * Time.deltaTime;

			// MoveTowards never overshoots, so the follower stops on the player instead of passing
			// it.
			transform.position = Vector3.MoveTowards (transform.position, PlayerC.position, step);
			transform.LookAt (PlayerC);
			anim.Play ("Run");
		}
	}
}
