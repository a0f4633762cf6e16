/*
 * Measures the distance from PlayerC to MateC every frame. Once it is under 3 while DrinkWater.ins
 * reports a picked carrot, it reports the level complete once and shows particalEnd for 2.5
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class Level4 : MonoBehaviour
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
		if (Dist < 3 && !IsTrig && DrinkWater.ins.PickedCarrot) 
		{
			LevelManager.ins.LevelUp (true);

			StartCoroutine ("Wait_Partical");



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
