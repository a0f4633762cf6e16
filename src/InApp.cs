/*
 * Runs a skin shop. Next and Back cycle indexMaterial through six entries, Update applies the
 * chosen material to playerMesh every frame, and CheckScore switches between the Buy and Play
 * buttons using a PlayerPrefs flag keyed by the material's name. PurchasePlayer opens a confirm
 * popup or a not-enough popup, BuyPlayer sets the flag and deducts the price from the stored
 * TotalScore, and Play saves the index under MNumber before loading LevelSelection.
 */
using UnityEngine;
using UnityEngine.UI;

public class InApp : MonoBehaviour
{
	public SkinnedMeshRenderer playerMesh;
	public Material[] Playermaterial;

	[Space (10)]
	public int[] PurchasePrice;
	public int indexMaterial;
	[Space (10)]
	public Text ScoreTOtal;
	public Text _Purchasetext;

	[Space (10)]
	public GameObject BuyButton;
	public GameObject PlayButton;
	public GameObject BuyPopUp;
	public GameObject NotEnough;


	// Use this for initialization
	void Start ()
	{
		ScoreTOtal.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		playerMesh.material = Playermaterial [indexMaterial];
	}

	public void Next()
	{
		// Cycling is blocked while either popup is open, so the index cannot change under a
		// pending purchase.
		if (!BuyPopUp.activeInHierarchy && !NotEnough.activeInHierarchy) 
		{
			indexMaterial++;
			// Wraps 5 back to 0; the bound is fixed, so Playermaterial and PurchasePrice need at
			// least six entries.
			if (indexMaterial > 5) 
			{
				indexMaterial = 0;
			}
			_Purchasetext.text = PurchasePrice [indexMaterial].ToString ();

			// Index 0 is the free skin and is always playable; CheckScore skips it.
			if (indexMaterial == 0)
			{
				BuyButton.SetActive (false);
				PlayButton.SetActive (true);
				_Purchasetext.text = "Free";
			}
			CheckScore ();
		}
	}

	public void Back()
	{
		if (!BuyPopUp.activeInHierarchy && !NotEnough.activeInHierarchy) 
		{
			indexMaterial--;
			if (indexMaterial < 0) {
				indexMaterial = 5;
			}
			_Purchasetext.text = PurchasePrice [indexMaterial].ToString ();
			if (indexMaterial == 0)
			{
				BuyButton.SetActive (false);
				PlayButton.SetActive (true);
				_Purchasetext.text = "Free";
			}
			CheckScore ();
		}
	}

	public void CheckScore()
	{
		if (indexMaterial > 0 && PlayerPrefs.GetInt (Playermaterial [indexMaterial].name) == 0) 
		{
			BuyButton.SetActive (true);
			PlayButton.SetActive (false);
		}

		if (indexMaterial > 0 && PlayerPrefs.GetInt (Playermaterial [indexMaterial].name) > 0)
		{
			BuyButton.SetActive (false);
			PlayButton.SetActive (true);
			_Purchasetext.text = "Purchased";
		}
	}

	public void PurchasePlayer()
	{
		// Example: a TotalScore of 600 with a price of 500 opens BuyPopUp, while a TotalScore of
		// 400 opens NotEnough.
		if (indexMaterial > 0 && PlayerPrefs.GetInt("TotalScore") >= PurchasePrice[indexMaterial])
		{
			BuyPopUp.SetActive (true);
			print ("Buy Popup");
		}

		if (indexMaterial > 0 && PlayerPrefs.GetInt ("TotalScore") < PurchasePrice [indexMaterial]) 
		{
			NotEnough.SetActive (true);
			print ("Not Enough Popup");
		}
	}

	public void BuyPlayer ()
	{
		if (PlayerPrefs.GetInt (Playermaterial [indexMaterial].name) == 0) 
		{
			PlayerPrefs.SetInt (Playermaterial [indexMaterial].name, 1);

			_Purchasetext.text = "Bought";
			PlayerPrefs.SetInt ("TotalScore", (PlayerPrefs.GetInt("TotalScore") - PurchasePrice[indexMaterial]));
		}
	}

	public void Play ()
	{
		PlayerPrefs.SetInt ("MNumber", indexMaterial);
		indexMaterial = PlayerPrefs.GetInt ("MNumber");
		Application.LoadLevel ("LevelSelection");
	}

	public void Home ()
	{

		Application.LoadLevel ("MainMenu");
	}
}
