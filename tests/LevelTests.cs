/*
 * Drives the game's scenes through the Scenes helper and checks level flow, timing, scoring and
 * player actions. Each test starts a scene, advances simulated time with Scenes.Run, calls
 * LevelManager or DrinkWater methods, and asserts on UI objects, the TotalScore pref and console
 * lines captured by Logged. The tests share the static LevelManager.ins and DrinkWater.ins
 * singletons and PlayerPrefs, which is why the assembly turns off parallel test runs. Play is the
 * common way in: start a level, wait out the intro, press OK.
 */
using System;
using System.IO;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelTests
{
	// Starts the level and, once its intro is over, presses OK.
	public static LevelManager Play (int level)
	{
		Scenes.StartLevel (level);
		// IntroHoldsThePlayerCameraOff shows the intro ending between 3.8 s and 4.2 s, so 4.5 s is
		// enough for OK to act on the start screen.
		Scenes.Run (4.5f);
		LevelManager.ins.OK ();
		return LevelManager.ins;
	}

	/// <summary>
	/// Sends Console.Out to a StringWriter while act runs and returns what was written; the tests
	/// read the ads, analytics, URL and quit lines from it. The finally block puts the console back
	/// even when act throws.
	/// </summary>
	public static string Logged (Action act)
	{
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		try
		{
			act ();
		}
		finally
		{
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	/// <summary>
	/// Gives the name of the loaded scene by indexing Engine.scenes with Application.loadedLevel.
	/// </summary>
	public static string Loaded
	{
		get { return Engine.scenes [Application.loadedLevel].name; }
	}

	static StatusC Status
	{
		get { return DrinkWater.ins.GetComponent<StatusC> (); }
	}

	static int Points
	{
		// This is where a cleared level's points end up.
		get { return PlayerPrefs.GetInt ("TotalScore"); }
	}

	[Fact]
	public void LevelStartsAtItsPosition ()
	{
		Scenes.Start ("LevelSelection");
		PlayerPrefs.SetInt ("TotalScore", 300);
		// Choosing "Level 3" gives LevelIndex 2 and places the player at x 200, so level indexes
		// are zero-based.
		MadLevel.LoadLevelByName ("Level 3");
		string log = Logged (() => Scenes.Run (0.1f));
		LevelManager manager = LevelManager.ins;
		Assert.Equal (2, manager.LevelIndex);
		Assert.Equal (300, manager.TotalScore);
		Assert.Equal (200, manager.PLayerC.position.x);
		Assert.True (manager.Levels [2].activeSelf);
		Assert.False (manager.Levels [1].activeSelf);
		Assert.Contains ("Ads: interstitial 1", log);
		Assert.Contains ("Ads: banner 5", log);
		Assert.Equal ("Reach the goal before the time runs out", Scenes.Find<Text> ("Instruction").text);
	}

	[Fact]
	public void IntroHoldsThePlayerCameraOff ()
	{
		Scenes.StartLevel (0);
		Camera camera = Scenes.Find<Camera> ("PlayerCamera");
		GameObject intro = GameObject.Find ("IntroView");
		// At 3.8 s the intro still holds the camera and the start canvas off; by 4.2 s both are on
		// and the intro object is hidden.
		Scenes.Run (3.8f);
		Assert.False (camera.enabled);
		Assert.False (LevelManager.ins.canvasStart.activeSelf);
		Scenes.Run (0.4f);
		Assert.True (camera.enabled);
		Assert.True (LevelManager.ins.canvasStart.activeSelf);
		Assert.False (intro.activeSelf);
	}

	[Fact]
	public void OkStartsPlay ()
	{
		LevelManager manager = Play (0);
		Assert.True (manager.Playercontrol.enabled);
		Assert.True (manager.joy1.activeSelf && manager.joy2.activeSelf && manager.HealthClone.activeSelf);
		Assert.False (manager.canvasStart.activeSelf);
		Scenes.Run (1.2f);
		Assert.Equal ("58", manager._Countertext.text);
	}

	[Fact]
	public void CountdownFailsAtOne ()
	{
		LevelManager manager = Play (0);
		PlayerPrefs.SetInt ("TotalScore", 200);
		// With 2.5 s left, 1.45 s of play leaves 1.05, shown as "1" and not yet failed; 0.1 s more
		// drops it to 0.95, at or below 1, which fails the level.
		manager.TimerC = 2.5f;
		string log = Logged (() => Scenes.Run (1.45f));
		Assert.DoesNotContain ("level_end", log);
		Assert.Equal ("1", manager._Countertext.text);
		log = Logged (() => Scenes.Run (0.1f));
		Assert.Contains ("Analytics: level_end score=0", log);
		Assert.True (manager.TimerC <= 1);
		// The fail screen shows the saved TotalScore, 200, and not the level's own score of 0.
		Assert.Equal ("200", manager.FailScore.text);
		float stopped = manager.TimerC;
		// The fail canvas shows up between 2.8 s and 3.1 s after the fail, and the timer stays
		// frozen the whole time.
		Scenes.Run (2.8f);
		Assert.False (manager.canvasFail.activeSelf);
		Scenes.Run (0.3f);
		Assert.True (manager.canvasFail.activeSelf);
		Assert.Equal (stopped, manager.TimerC);
	}

	[Fact]
	public void PauseFreezesTheTimerButNotOnTheStartScreen ()
	{
		Scenes.StartLevel (0);
		Scenes.Run (4.5f);
		LevelManager manager = LevelManager.ins;
		// Pause has no effect while the start screen is up; it only works after OK.
		manager.Pause ();
		Assert.False (manager.canvasPause.activeSelf);
		manager.OK ();
		manager.Pause ();
		Assert.True (manager.canvasPause.activeSelf);
		float paused = manager.TimerC;
		Scenes.Run (1);
		Assert.Equal (paused, manager.TimerC);
		manager.Resume ();
		Assert.False (manager.canvasPause.activeSelf);
		Scenes.Run (1);
		Assert.True (manager.TimerC < paused);
	}

	[Fact]
	public void ClearedLevelScoresAndLoadsTheNext ()
	{
		LevelManager manager = Play (0);
		// LevelUp adds 500 to the TotalScore field and saves the result: 100 + 500 = 600.
		manager.TotalScore = 100;
		manager.TimerC = 2.5f;
		string log = Logged (() => manager.LevelUp (true));
		Assert.Contains ("Analytics: level_up score=0", log);
		Assert.Equal (600, Points);
		Assert.Equal ("600", manager.SuccessScore.text);
		// With 2.5 s left the countdown would fail after about 1.5 s, so finding no level_end in
		// 2.9 s shows that clearing the level stops it.
		log = Logged (() => Scenes.Run (2.9f));
		Assert.DoesNotContain ("level_end", log);
		Assert.False (manager.canvasSuccess.activeSelf);
		Scenes.Run (0.2f);
		Assert.True (manager.canvasSuccess.activeSelf);
		Assert.True (MadLevelProfile.IsCompleted ("Level 1"));
		// About 5.4 s after the clear the next level loads with a new LevelManager at index 1.
		Scenes.Run (2.3f);
		Assert.Equal ("Level 2", MadLevel.currentLevelName);
		Assert.NotEqual (manager, LevelManager.ins);
		Assert.Equal (1, LevelManager.ins.LevelIndex);
	}

	[Fact]
	public void ResultScreenButtons ()
	{
		LevelManager manager = Play (1);
		DrinkWater drink = DrinkWater.ins;
		// Restart reloads the Gameplay scene with the same level index and new LevelManager and
		// player objects.
		Assert.Contains ("Ads: interstitial 3", Logged (manager.Restart));
		Scenes.Run (0.1f);
		Assert.Equal ("Gameplay", Loaded);
		Assert.Equal (Scenes.Find<LevelManager> ("LevelManager"), LevelManager.ins);
		Assert.Equal (Scenes.Find<DrinkWater> ("Player"), DrinkWater.ins);
		Assert.NotEqual (drink, DrinkWater.ins);
		Assert.Equal (1, LevelManager.ins.LevelIndex);
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=com.lorrolia.polyart.rabbit.sim", Logged (LevelManager.ins.Rate));
		LevelManager.ins.Next ();
		Scenes.Run (0.2f);
		Assert.Equal ("Level 1", MadLevel.currentLevelName);
	}

	[Fact]
	public void EatingHealsAndRemovesTheCarrot ()
	{
		Play (0);
		// Walking into the carrot shows the eat button; leaving its trigger hides the button and
		// clears Nameobj.
		Collider carrot = Scenes.Walk ("Carrot");
		GameObject eat = DrinkWater.ins.EatButton;
		Assert.True (eat.activeSelf);
		DrinkWater.ins.gameObject.SendMessage ("OnTriggerExit", carrot);
		Assert.False (eat.activeSelf);
		Assert.Null (DrinkWater.ins.Nameobj);
		Scenes.Walk ("Carrot");
		// Eating locks movement, moves the carrot to HoldPoint and raises health from 80 to 100
		// within 2.1 s. It then unlocks movement and destroys the carrot, which Unity reports as
		// false.
		DrinkWater.ins.SetObjChild ();
		Assert.True (DrinkWater.ins.GetComponent<PlayerInputControllerC> ().unableToMove);
		Scenes.Run (0.2f);
		Assert.Equal (GameObject.Find ("HoldPoint").transform, carrot.transform.parent);
		Assert.Equal (80, Status.health);
		Scenes.Run (1.9f);
		Assert.Equal (100, Status.health);
		Assert.False (DrinkWater.ins.GetComponent<PlayerInputControllerC> ().unableToMove);
		Assert.False (eat.activeSelf);
		Assert.False (carrot.gameObject);
	}

	[Fact]
	public void DrinkingOnceDuringTheClip ()
	{
		Play (1);
		// Raising maxMana to 200 means the cap cannot hide a second gain. Mana rises only from 80
		// to 100, so the second DrinkC during the clip adds nothing.
		Status.maxMana = 200;
		Scenes.Walk ("WaterPoint");
		Assert.True (DrinkWater.ins.DrinkButton.activeSelf);
		DrinkWater.ins.DrinkC ();
		Scenes.Run (0.5f);
		DrinkWater.ins.DrinkC ();
		Scenes.Run (1.1f);
		Assert.Equal (100, Status.mana);
		Scenes.Run (1);
		Assert.Equal (100, Status.mana);
	}

	[Fact]
	public void DiggingPicksTheCarrot ()
	{
		Play (4);
		Collider spot = Scenes.Walk ("DigSpot");
		Assert.True (DrinkWater.ins.DigButton.activeSelf);
		// Dig hides the button and destroys the spot's collider. Its object stays and is moved to
		// HoldPoint once PickedCarrot is set, between 1.9 s and 2.2 s later.
		DrinkWater.ins.Dig ();
		Assert.False (DrinkWater.ins.DigButton.activeSelf);
		Assert.False (spot);
		Scenes.Run (1.9f);
		Assert.False (DrinkWater.ins.PickedCarrot);
		Scenes.Run (0.3f);
		Assert.True (DrinkWater.ins.PickedCarrot);
		Assert.Equal (GameObject.Find ("HoldPoint").transform, GameObject.Find ("DigSpot").transform.parent);
	}

	[Fact]
	public void HealthAndManaStopAtTheirMax ()
	{
		Play (0);
		// Starting at 90, one carrot or drink would pass 100, so 100 shows that the value is
		// capped. The second Play restarts on a new level in the same test.
		Status.health = 90;
		Scenes.Walk ("Carrot");
		DrinkWater.ins.SetObjChild ();
		Scenes.Run (2.1f);
		Assert.Equal (100, Status.health);
		Play (1);
		Status.mana = 90;
		Scenes.Walk ("WaterPoint");
		DrinkWater.ins.DrinkC ();
		Scenes.Run (1.6f);
		Assert.Equal (100, Status.mana);
	}

	// Levels 1 and 3 (LevelSetting, Level1) are health goals, 2 and 4 (Level2, Level_2) mana goals.
	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	public void HealthOrManaGoalClearsOnce (int level)
	{
		Play (level);
		// Even indexes use health and odd ones use mana; both start at 80. The goal pays 500
		// within a second of reaching 100, and only once.
		bool health = level % 2 == 0;
		Assert.Equal (80, health ? Status.health : Status.mana);
		Scenes.Run (1);
		Assert.Equal (0, Points);
		if (health)
		{
			Status.health = 100;
		}
		else
		{
			Status.mana = 100;
		}
		Scenes.Run (1);
		Assert.Equal (500, Points);
		Scenes.Run (1);
		Assert.Equal (500, Points);
	}

	[Theory]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	public void ReachingTheMateClearsOnce (int level)
	{
		Play (level);
		GameObject goal = LevelManager.ins.Levels [level];
		// Only Level4 and MateFind have a hearts effect, so hearts may be null and is checked only
		// when it exists.
		GameObject hearts = goal.GetComponent<Level4> () ? goal.GetComponent<Level4> ().particalEnd : goal.GetComponent<MateFind> ()?.particalEnd;
		// Placing the player on the Mate meets the goal; the hearts show on the clear and are
		// hidden again within 2 s.
		DrinkWater.ins.transform.position = GameObject.Find ("Mate").transform.position;
		Scenes.Run (1);
		if (level == 4)
		{
			// Level4 also needs a carrot picked first.
			Assert.Equal (0, Points);
			DrinkWater.ins.PickedCarrot = true;
			Scenes.Run (1);
		}
		Assert.Equal (500, Points);
		Assert.True (!hearts || hearts.activeSelf);
		Scenes.Run (2);
		Assert.Equal (500, Points);
		Assert.True (!hearts || !hearts.activeSelf);
	}

	[Fact]
	public void ThirdAllyClearsTheLevelOnce ()
	{
		Play (7);
		GameObject level = LevelManager.ins.Levels [7];
		level.SendMessage ("OnTriggerEnter", Scenes.Find<Collider> ("Ally 1"));
		level.SendMessage ("OnTriggerEnter", Scenes.Find<Collider> ("Ally 2"));
		Scenes.Run (0.5f);
		Assert.Equal (0, Points);
		// The third ally pays out at once, without running a frame, and an ally that enters again
		// adds nothing.
		level.SendMessage ("OnTriggerEnter", Scenes.Find<Collider> ("Ally 3"));
		Assert.Equal (500, Points);
		level.SendMessage ("OnTriggerEnter", Scenes.Find<Collider> ("Ally 1"));
		Scenes.Run (0.5f);
		Assert.Equal (500, Points);
	}
}
