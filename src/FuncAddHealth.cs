/*
 * AddHealth records the amount in AdHealth, then after 3.5 seconds adds it to PlayerC's StatusC
 * health, clamps the result to maxHealth and resets AdHealth to 0.
 */
using System.Collections;
using UnityEngine;

public class FuncAddHealth : MonoBehaviour
{
	// Use this for initialization
	public GameObject PlayerC;
	public int P_CurrentHealth;
	public int P_MaxaHealth;
	public int AdHealth;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void AddHealth (int HealthC)
	{
		AdHealth = HealthC;
		StartCoroutine (Wait_AddHealth (HealthC));
	}

	IEnumerator Wait_AddHealth (int HealthC)
	{
		yield return new WaitForSeconds (3.5f);
		// Health already at or above the maximum gets nothing; otherwise, for example, 95 of 100
		// plus 20 gives 115, which is clamped to 100.
		if (PlayerC.GetComponent<StatusC>().health < PlayerC.GetComponent<StatusC>().maxHealth)
		{
			PlayerC.GetComponent<StatusC>().health += HealthC;
		}

		if (PlayerC.GetComponent<StatusC>().health > PlayerC.GetComponent<StatusC>().maxHealth)
		{
			PlayerC.GetComponent<StatusC>().health = PlayerC.GetComponent<StatusC>().maxHealth;
		}
		AdHealth = 0;
	}
}
