/*
 * Tracks which interaction trigger the player stands in, shows the matching eat, drink or dig
 * button, and runs the timed action when a button calls SetObjChild, DrinkC or Dig. Nameobj holds
 * the carrot object from the last Carrot or Carrot2 entry, and PickedCarrot records that a carrot
 * was taken. The first instance's Start stores itself in the static ins, so other scripts can read
 * PickedCarrot. Eating adds 20 to StatusC health and drinking adds 20 to mana, each clamped to its
 * maximum.
 */
using System.Collections;
using UnityEngine;

public class DrinkWater : MonoBehaviour
{
	/// <summary>
	/// Set only by the first instance to run Start; later instances leave it unchanged.
	/// </summary>
	public static DrinkWater ins;

	// Use this for initialization
	public GameObject DrinkButton;
	public GameObject EatButton;
	public GameObject DigButton;
	public bool TrigOnce;
	public GameObject Nameobj;
	public AnimationClip EatClip;
	public AnimationClip DrinkClip;
	public AnimationClip DigClip;
	public bool PickedCarrot;

	void Start()
	{
		if (ins == null)
		
		{
			ins = this;
		}
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Carrot")
		{
			TrigOnce = true;
			EatButton.SetActive (true);
			Nameobj = other.gameObject;
		}

		if (other.gameObject.tag == "WaterPoint")
		{
			TrigOnce = true;
			DrinkButton.SetActive (true);
		} 

		if (other.gameObject.tag == "Carrot2")
		{
			TrigOnce = true;
			DigButton.SetActive (true);
			Nameobj = other.gameObject;
		}
	}





	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Carrot") 
		{
			TrigOnce = false;
			EatButton.SetActive (false);

			// Nameobj is kept once a carrot is picked, so the eating coroutine can still reach it
			// after the player walks off.
			if (!PickedCarrot && Nameobj.activeInHierarchy) 
			{
				Nameobj = null;
			}
		}


		if (other.gameObject.tag == "WaterPoint") 
		{
			TrigOnce = false;
			DrinkButton.SetActive (false);
		}


		if (other.gameObject.tag == "Carrot2") 
		{
			TrigOnce = false;
			DigButton.SetActive (false);

			if (!PickedCarrot) 
			{
				Nameobj = other.gameObject;
			}
		}
	}

	//Eat Food

	public void SetObjChild ()
	{
		StartCoroutine ("Wait_Destroy_Carrot");
	}

	IEnumerator Wait_Destroy_Carrot ()
	{
		StartEating ();
		yield return new WaitForSeconds (EatClip.length);
		FinishEating ();
	}

	void StartEating ()
	{
		Nameobj.GetComponent <EatFood> ().IsChild = true;
		PickedCarrot = true;
		Destroy (Nameobj.GetComponent <BoxCollider> ());
		GetComponent< PlayerInputControllerC> ().unableToMove = true;

	}

	void FinishEating ()
	{
		TrigOnce = false;
		EatButton.SetActive (false);
	
		if (Nameobj.GetComponent <EatFood> ().objDestroy)
		{
			
			Destroy (Nameobj);
		}

		GetComponent< PlayerInputControllerC> ().unableToMove = false;

		// Example: health 90 with maxHealth 100 becomes 110, then is clamped back to 100.
		GetComponent <StatusC>().health += 20;
		if (GetComponent <StatusC> ().health >= GetComponent<StatusC>().maxHealth)
		{
			GetComponent <StatusC>().health = GetComponent<StatusC>().maxHealth;
		}

	}

	public void DrinkC ()
	{
		if (TrigOnce) 
		{
			print ("on ce");
			StartCoroutine ("Wait_DrinkC");
		}
	}

	IEnumerator Wait_DrinkC ()
	{
		// TrigOnce stays false for the clip length, so repeated DrinkC calls in that window start
		// no new coroutine.
		TrigOnce = false;
		yield return new WaitForSeconds (DrinkClip.length);
	
		GetComponent< PlayerInputControllerC> ().unableToMove = false;
		GetComponent <StatusC>().mana += 20;
		if (GetComponent <StatusC> ().mana >= GetComponent<StatusC>().maxMana)
		{
			GetComponent <StatusC>().mana = GetComponent<StatusC>().maxMana;
		}
		TrigOnce = true;
	}

	public void Dig ()
	{
		StartCoroutine ("Wait_Dig");
	}

	IEnumerator Wait_Dig ()
	{
		DigButton.SetActive (false);
		Destroy (Nameobj.GetComponent <BoxCollider> ());
		yield return new WaitForSeconds (DigClip.length);
		PickedCarrot = true;
		Nameobj.GetComponent<EatFood> ().IsChild = true;
	}

}
