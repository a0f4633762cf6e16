/*
 * Measures the distance from PlayerC to MateC every frame. At 3 or less it shows particalEnd for
 * 2.5 seconds and calls LevelUp once, and IsTrig blocks any repeat.
 */
using System.Collections;
using UnityEngine;

public class MateFind : MonoBehaviour
{
	public Transform PlayerC;
	public Transform MateC;
	public float Dist;
	public bool IsTrig;
	public GameObject particalEnd;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Dist = Vector3.Distance (MateC.position, PlayerC.position);


		if (Dist <= 3 && !IsTrig) 
		{
			
			StartCoroutine ("Wait_Partical");


			LevelManager.ins.LevelUp (true);
			IsTrig = true;
		}
	}

	IEnumerator Wait_Partical ()
	{
		particalEnd.SetActive (true);
		yield return new WaitForSeconds (2.5f);
		particalEnd.SetActive (false);
	
	}
}
