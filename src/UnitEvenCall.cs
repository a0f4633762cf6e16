using System.Collections;
using UnityEngine;

/// <summary>
/// Invokes OnCallC once, after clipC length plus cTime seconds from Start.
/// </summary>
public class UnitEvenCall : MonoBehaviour
{
	public UnityEngine.Events.UnityEvent OnCallC;
	public AnimationClip clipC;
	public float cTime;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (Wait_Call ());
	}

	IEnumerator Wait_Call ()
	{
		yield return new WaitForSeconds (clipC.length + cTime);
		OnCallC.Invoke ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
