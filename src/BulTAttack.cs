/*
 * Spawns one BulletC at PosAttack when Attack is called while AttackC is set, then clears AttackC
 * and disables the child CharacterController for 1.5 seconds before restoring both.
 */
using System.Collections;
using UnityEngine;

public class BulTAttack : MonoBehaviour
{
	public Transform PosAttack;
	public GameObject BulletC;
	public bool AttackC;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Attack ()
	{
		if (AttackC) 
		{
			StartCoroutine ("Wait_Attack");
		}
	}

	IEnumerator Wait_Attack ()
	{
		Instantiate (BulletC, PosAttack.position, PosAttack.rotation);
		AttackC = false;

		GetComponentInChildren <CharacterController>().enabled = false;

		yield return new WaitForSeconds (1.5f);
		GetComponentInChildren <CharacterController>().enabled = true;
		AttackC = true;
	}
}
