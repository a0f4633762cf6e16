using UnityEngine;

/// <summary>
/// Turns this object to face Target every frame.
/// </summary>
public class ArrowLook : MonoBehaviour
{
	public Transform Target;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt (Target);
	}
}
