using UnityEngine;
using MalbersAnimations;

public class TargetSet : MonoBehaviour
{
	// Use this for initialization
	public Transform Pos1;
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Sends the Malbers AI on this object toward Pos1; it is meant to be called from an event.
	/// </summary>
	public void Nextpos()
	{
		print ("TArget");
		transform.GetComponent <AnimalAIControl> ().SetTarget (Pos1);
	}
}
