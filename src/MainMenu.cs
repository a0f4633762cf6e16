/*
 * Handles the main menu buttons: scene loading, store links, quit, and a settings window with
 * music and click-sound toggles. Start hides the settings window, finds the persistent
 * MusicManager object by name and initializes ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GameObject SettingWind;
	public Button MusicButton;
	public Button ClickButton;
	public Sprite[] ON_OFF_Music;
	public Sprite[] ON_OFF_Click;
	public bool MusicOn;
	public bool ClickOn;
	public GameObject MusicSource;
	public AudioSource ClickSource;

	// Use this for initialization
	void Start ()
	{
		SettingWind.SetActive (false);
		MusicSource = GameObject.Find ("MusicManager");

		//GA

		ConsoliAds.Instance.initialize (true);

		//GA
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Play()
	{
		Application.LoadLevel ("InApp");
	}

	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lorrolia.polyart.rabbit.sim");
	}

	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=1234567890123456789");
	}

	public void Exit()
	{
		Application.Quit ();
	}

	public void Setting ()
	{
		SettingWind.SetActive (true);
	}

	public void SettingOFF ()
	{
		SettingWind.SetActive (false);
	}

	public void MusicTrig()
	{
		
		// Each call flips the flag, then sets sprite 0 with volume 0.5 when music is on, or sprite
		// 1 with volume 0 when it is off.
		MusicOn = !MusicOn;

		if (MusicOn)
		{
			MusicButton.GetComponent <Image>().sprite = ON_OFF_Music[0];
			MusicSource.GetComponent <AudioSource>().volume = 0.5f;
		}

		if (!MusicOn)
		{
			MusicButton.GetComponent <Image>().sprite = ON_OFF_Music[1];
			MusicSource.GetComponent <AudioSource>().volume = 0f;
		}

	}

	public void ClickTrig()
	{
		// Uses the same toggle pattern for click sounds, with full volume 1 when on.
		ClickOn = !ClickOn;

		if (ClickOn)
		{
			ClickButton.GetComponent <Image>().sprite = ON_OFF_Click[0];
			ClickSource.volume = 1;
		}

		if (!ClickOn)
		{
			ClickButton.GetComponent <Image>().sprite = ON_OFF_Click[1];
			ClickSource.volume = 0;
		}

	}
}
