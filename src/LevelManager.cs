/*
 * Drives one gameplay scene. Awake parses the level index from MadLevel.arguments, and Start
 * places the player at the matching spawn point, activates that level object and shows ads. Update
 * counts TimerC down and fails the level when it reaches 1. Level scripts call LevelUp, which logs
 * a Firebase level-up event, adds 500 to the saved TotalScore, shows the success canvas after 3
 * seconds and, 2.2 seconds later, continues or loads the next level in the group. Set_Controll
 * switches player input, the health display, the joysticks and the timer together.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to run Start; level scripts reach LevelUp through it.
	/// </summary>
	public static LevelManager ins;
	private bool completed;
	public int LevelIndex;



	[Space (10)]
	public GameObject canvasStart;
	public GameObject canvasSuccess;
	public GameObject canvasFail;
	public GameObject canvasPause;
	[Space (10)]
	public GameObject[] Levels;
	[Space (10)]
	public Canvas Playercontrol;
	public GameObject HealthClone;
	public Transform[] PlayerPositions;
	public Transform PLayerC;

	public float TimerC;
	public Text _Countertext;
	public bool StopTime;

	public Text SuccessScore;
	public Text FailScore;

	public int TotalScore;

	public GameObject joy1;
	public GameObject joy2;




	void Awake()
	{
		// int.Parse throws if the arguments string is not an integer, and the parsed value indexes
		// both PlayerPositions and Levels.
		LevelIndex = int.Parse	(MadLevelManager.MadLevel.arguments);
	
	}

	void Start()
	{
		if (ins == null)
		{
			ins = this;
		}
		
		PLayerC.position = PlayerPositions [LevelIndex].position;
		Levels [LevelIndex].SetActive (true);

		TotalScore = PlayerPrefs.GetInt ("TotalScore");

		//GA
		ConsoliAds.Instance.ShowInterstitial(1);
		ConsoliAds.Instance.ShowBanner(5);//start
		//GA


		//game play session under 150
		StartCoroutine (AppLoveCall ());
	}
	//APP LOVE
	IEnumerator AppLoveCall ()
	{		
		yield return new WaitForSeconds (150f);
		ConsoliAds.Instance.ShowInterstitial (4);
	}
	//APP LOVE

	//Functions
	public void Set_Controll (bool Yes_No)
	{
		Playercontrol.enabled = Yes_No;
		HealthClone.SetActive (Yes_No);
		// Turning controls on resumes the countdown and turning them off pauses it, so Pause and
		// the end screens also freeze the timer.
		StopTime = !Yes_No;
		joy1.SetActive (Yes_No);
		joy2.SetActive (Yes_No);
	}
	//Functions

	void Update()
	{
		if (!StopTime)
		{
			// Example: TimerC 1.3 minus a 0.4 frame gives 0.9, so the display shows 0 and
			// LevelFail runs once; after that TimerC stays below 1 and this block is skipped.
			if (TimerC > 1)
			{
				TimerC -= Time.deltaTime;
				int TimeS = Mathf.FloorToInt (TimerC);

				_Countertext.text = TimeS.ToString ();

				if (TimerC <= 1) 
				{
					LevelFail (true);
				}
			}
		}
	}

	//Start GameplayStart
	public void OK ()
	{
		Set_Controll (true);
		StopTime = false;
		canvasStart.SetActive (false);

		//GA
		ConsoliAds.Instance.ShowInterstitial(0);
		//GA
	}

	IEnumerator Wait_Success (){
		
		// The countdown stops at once, so the level can no longer fail during the wait below.
		StopTime = true;
		// The reward is saved before the wait, so the score is kept even if the scene is left
		// during it.
		PlayerPrefs.SetInt ("TotalScore", TotalScore + 500);
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		SuccessScore.text = TotalScore.ToString ();

		yield return new WaitForSeconds (3f);

		Set_Controll (false);
		canvasSuccess.SetActive (true);
		MarkLevelCompleted();
		StartCoroutine ("WaitForAnimation");
	}

	public void LevelUp(bool Completed)
	{
		if (Completed) 
		{	
			// The assignment parses the index from MadLevel.arguments again and passes it as the
			// logged value.
			LevelUpFunc(LevelIndex = int.Parse(MadLevelManager.MadLevel.arguments));			
			StartCoroutine ("Wait_Success");
			Completed = false;
	
		}
	
	}

	IEnumerator Wait_Fail ()
	{
		Set_Controll (false);
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		FailScore.text = TotalScore.ToString ();

		yield return new WaitForSeconds (3f);
		canvasFail.SetActive (true);
	}

	public void LevelFail(bool Fail)
	{
		if (Fail)
		{
			StartCoroutine ("Wait_Fail");
			Fail = false;
			LevelFailFuction (LevelIndex = int.Parse(MadLevelManager.MadLevel.arguments));
		}

	}

	public void Pause ()
	{
		if (!canvasStart.activeInHierarchy) 
		{
			Set_Controll (false);
			canvasPause.SetActive (true);
		}
	}

	public void Resume ()
	{
		Set_Controll (true);
		canvasPause.SetActive (false);
	}

	public void Next()
	{
		//GA
		ConsoliAds.Instance.ShowInterstitial(2);
		//GA
		Application.LoadLevel ("LevelSelection");
	}

	public void LevelUpFunc (int LevelNumber)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelUp, 
			Firebase.Analytics.FirebaseAnalytics.ParameterScore, 
			LevelNumber);
	}

	public void LevelFailFuction (int LevelNumber)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelEnd, 
			Firebase.Analytics.FirebaseAnalytics.ParameterScore, 
			LevelNumber);
	}

	public void Home()
	{
		GameObject DestroyMusic = GameObject.Find ("MusicManager");
		Destroy (DestroyMusic);
		Application.LoadLevel ("MainMenu");
	}
		
	public void Restart()
	{
		Application.LoadLevel (Application.loadedLevel);
		//GA
		ConsoliAds.Instance.ShowInterstitial (3);
		//GA
	}

	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lorrolia.polyart.rabbit.sim");
	}


	// Next Scene
	private void MarkLevelCompleted()
	{
		MadLevelManager.MadLevelProfile.SetCompleted(
			MadLevelManager.MadLevel.currentLevelName, 
			true
		);
		completed = true;
	}

	IEnumerator WaitForAnimation()
	{
		yield return new WaitForSeconds(2.2f);
		// completed is set only by MarkLevelCompleted, which Wait_Success calls just before it
		// starts this coroutine.
		if (completed)
		{
			if (MadLevelManager.MadLevel.hasExtension 
				&& MadLevelManager.MadLevel.CanContinue())
			{
				MadLevelManager.MadLevel.Continue();
			}
			else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level))
			{
				MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
			}
		}
	}
}
