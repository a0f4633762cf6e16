/*
 * Registers four scene builders with Engine, in build order, and eight Mad Level entries that all
 * load the Gameplay scene. Each builder makes its scene's objects and sets the script fields they
 * need. Every object made through Ui is also recorded in ui, which Program.Show walks to print
 * what is visible. Time passes only through Run, at twenty frames per simulated second. The player
 * touches things only through Walk, which moves it and sends OnTriggerEnter by hand, since no
 * physics runs.
 */
using System.Collections.Generic;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds each scene the scripts need, wired as the inspector would wire it, and runs
/// frames. Art is blank placeholders.
/// </summary>
public static class Scenes
{
	// What the screen can show: screens, buttons, popups and texts.
	public static readonly List<GameObject> ui = new List<GameObject> ();

	static Scenes ()
	{
		// The order of these calls sets each scene's build index: MainMenu 0, InApp 1,
		// LevelSelection 2, Gameplay 3.
		Engine.scenes.Add (("MainMenu", MainMenuScene));
		Engine.scenes.Add (("InApp", InAppScene));
		Engine.scenes.Add (("LevelSelection", LevelSelectionScene));
		Engine.scenes.Add (("Gameplay", GameplayScene));
		// One level per entry of LevelManager.Levels; its arguments are the index.
		for (int i = 0; i < 8; i++)
		{
			// For i = 0 this adds ("Level 1", "Gameplay", "0"); the names match the level roots
			// that GameplayScene makes.
			MadLevel.levels.Add (("Level " + (i + 1), "Gameplay", i.ToString ()));
		}
	}

	// A fresh game (nothing saved) at this scene.
	public static void Start (string scene)
	{
		Engine.Reset (scene);
	}

	// A fresh game at this level, as if picked on the level select screen.
	public static void StartLevel (int index)
	{
		// Building LevelSelection already requests the first uncompleted level; the call below
		// replaces that request and the current level, and the Run lets the frame end so that
		// Gameplay is built.
		Start ("LevelSelection");
		MadLevel.LoadLevelByName (MadLevel.levels [index].name);
		Run (0.1f);
	}

	public static void Run (float seconds)
	{
		// Runs seconds × 20 frames of 0.05 s each: 4.5 gives 90 frames, and 0.1 gives 2.
		for (int i = 0; i < seconds * 20; i++)
		{
			Engine.Frame (0.05f);
		}
	}

	public static T Find<T> (string name) where T : Component
	{
		// Only active objects are found; a missing name gives a null GameObject, and this call
		// then throws NullReferenceException.
		return GameObject.Find (name).GetComponent<T> ();
	}

	// The player walks onto the named object and touches its collider.
	public static Collider Walk (string name)
	{
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		// Find returns the first active object with that name, so it finds a goal only while its
		// level root is active.
		Collider other = Find<Collider> (name);
		player.transform.position = other.transform.position;
		// The trigger is only this message, sent to each component of the player with the goal's
		// collider; the move above matters only to scripts that measure distance.
		player.SendMessage ("OnTriggerEnter", other);
		return other;
	}

	static GameObject New (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.SetActive (active);
		g.transform.SetParent (parent?.transform);
		return g;
	}

	static GameObject Ui (string name, bool active, GameObject parent = null)
	{
		// Entries destroyed by earlier scene loads read as false and are dropped here, so ui holds
		// only live objects plus the new one.
		ui.RemoveAll (g => !g);
		ui.Add (New (name, parent, active));
		return ui.Last ();
	}

	static Text Text (string name, GameObject parent = null)
	{
		return Ui (name, true, parent).AddComponent<Text> ();
	}

	static AnimationClip Clip (float length)
	{
		return new AnimationClip { length = length };
	}

	static Sprite[] Sprites (string name)
	{
		// Index 0 holds the on sprite and index 1 the off sprite.
		return new [] { new Sprite { name = name + " on" }, new Sprite { name = name + " off" } };
	}

	static void MainMenuScene ()
	{
		New ("MusicManager").AddComponent<MusicManager> ().gameObject.AddComponent<AudioSource> ().volume = 0.5f;
		MainMenu menu = New ("Menu").AddComponent<MainMenu> ();
		menu.SettingWind = Ui ("SettingWindow", true);
		menu.MusicButton = Ui ("MusicButton", true, menu.SettingWind).AddComponent<Button> ();
		menu.ClickButton = Ui ("ClickButton", true, menu.SettingWind).AddComponent<Button> ();
		menu.MusicButton.gameObject.AddComponent<Image> ();
		menu.ClickButton.gameObject.AddComponent<Image> ();
		menu.ON_OFF_Music = Sprites ("music");
		menu.ON_OFF_Click = Sprites ("click");
		menu.MusicOn = menu.ClickOn = true;
		menu.ClickSource = menu.gameObject.AddComponent<AudioSource> ();
	}

	static void InAppScene ()
	{
		InApp shop = New ("Shop").AddComponent<InApp> ();
		shop.playerMesh = New ("PlayerModel").AddComponent<SkinnedMeshRenderer> ();
		shop.Playermaterial = Enumerable.Range (0, 6).Select (i => new Material { name = "Skin " + i }).ToArray ();
		// Six prices, one for each material by index. Skin 0 costs 0, which fits the price text
		// starting at "Free", BuyButton hidden and PlayButton shown.
		shop.PurchasePrice = new [] { 0, 500, 1000, 1500, 2000, 3000 };
		shop.ScoreTOtal = Text ("Points");
		shop._Purchasetext = Text ("Price");
		shop._Purchasetext.text = "Free";
		shop.BuyButton = Ui ("BuyButton", false);
		shop.PlayButton = Ui ("PlayButton", true);
		shop.BuyPopUp = Ui ("BuyPopUp", false);
		shop.NotEnough = Ui ("NotEnough", false);
	}

	// Stands for Mad Level's own select screen: the first level not yet completed is picked.
	static void LevelSelectionScene ()
	{
		// When every level is completed, FirstOrDefault gives the default tuple, whose name is
		// null, so level 1 is loaded again.
		string next = MadLevel.levels.FirstOrDefault (l => !MadLevelProfile.IsCompleted (l.name)).name;
		MadLevel.LoadLevelByName (next ?? MadLevel.levels [0].name);
	}

	static void GameplayScene ()
	{
		GameObject player = New ("Player");
		player.tag = "Player";
		StatusC status = player.AddComponent<StatusC> ();
		status.health = status.maxHealth = status.mana = status.maxMana = 100;
		player.AddComponent<PlayerInputControllerC> ();
		player.AddComponent<CharacterController> ();
		// HoldPoint is a child of the player, so it moves with it; the EatFood goals get it as
		// PlayerChild.
		Transform hold = New ("HoldPoint", player).transform;
		DrinkWater drink = player.AddComponent<DrinkWater> ();
		drink.EatButton = Ui ("EatButton", false);
		drink.DrinkButton = Ui ("DrinkButton", false);
		drink.DigButton = Ui ("DigButton", false);
		drink.EatClip = Clip (2);
		drink.DrinkClip = Clip (1.5f);
		drink.DigClip = Clip (2);

		GameObject camera = New ("PlayerCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollow> ().target = player.transform;

		LevelManager manager = New ("LevelManager").AddComponent<LevelManager> ();
		manager.canvasStart = Ui ("StartScreen", false);
		manager.canvasSuccess = Ui ("SuccessScreen", false);
		manager.canvasFail = Ui ("FailScreen", false);
		manager.canvasPause = Ui ("PauseScreen", false);
		manager.Playercontrol = New ("Controls").AddComponent<Canvas> ();
		manager.Playercontrol.enabled = false;
		manager.HealthClone = Ui ("HealthBar", false);
		manager.joy1 = Ui ("MoveJoystick", false);
		manager.joy2 = Ui ("LookJoystick", false);
		manager._Countertext = Text ("Counter");
		manager.SuccessScore = Text ("SuccessPoints", manager.canvasSuccess);
		manager.FailScore = Text ("FailPoints", manager.canvasFail);
		manager.TimerC = 60;
		manager.StopTime = true;
		manager.PLayerC = player.transform;

		GameObject intro = New ("IntroView");
		CamChangeSet view = intro.AddComponent<CamChangeSet> ();
		view.startCanvas = manager.canvasStart;
		view.SceneCamViewC = intro;
		view.clipC = Clip (3);
		view.adcliptime = 1;
		LevelInstruction instruction = intro.AddComponent<LevelInstruction> ();
		instruction.instructionC = "Reach the goal before the time runs out";
		instruction.levelText = Text ("Instruction", intro);

		// Each level starts 100 units from the last; what its goal needs lies ahead of the start.
		manager.Levels = new GameObject [8];
		manager.PlayerPositions = new Transform [8];
		for (int i = 0; i < 8; i++)
		{
			manager.PlayerPositions [i] = New ("PlayerPosition " + i).transform;
			manager.Levels [i] = New ("Level " + (i + 1), null, false);
			// Each level root and its player start share one position, 100 units apart along x, so
			// index 3 sits at (300, 0, 0).
			manager.PlayerPositions [i].position = manager.Levels [i].transform.position = new Vector3 (100 * i, 0, 0);
		}
		GameObject[] levels = manager.Levels;
		// A goal is a child of its level root, so it is inactive while the root is and is
		// destroyed with it. It gets a BoxCollider so that Walk can find its Collider.
		GameObject Goal (int level, string name, string tag, float ahead)
		{
			GameObject goal = New (name, levels [level]);
			goal.tag = tag;
			// This is set after parenting, so it is a world position: Goal(4, "Mate", "Mate", 20)
			// lands at (400, 0, 20).
			goal.transform.position = levels [level].transform.position + new Vector3 (0, 0, ahead);
			goal.AddComponent<BoxCollider> ();
			return goal;
		}
		void Food (int level, string name, string tag)
		{
			EatFood food = Goal (level, name, tag, 5).AddComponent<EatFood> ();
			food.PlayerChild = hold;
			// Only a goal tagged Carrot gets objDestroy; the DigSpot at index 4, tagged Carrot2,
			// does not.
			food.objDestroy = tag == "Carrot";
		}

		LevelSetting levelSetting = levels [0].AddComponent<LevelSetting> ();
		levelSetting.PlayerC = player;
		levelSetting.HealthC = 80;
		Food (0, "Carrot", "Carrot");

		Level2 level2 = levels [1].AddComponent<Level2> ();
		level2.PlayerC = player;
		level2.manaC = 80;
		Goal (1, "WaterPoint", "WaterPoint", 5);

		Level1 level1 = levels [2].AddComponent<Level1> ();
		level1.PlayerC = player;
		level1.HealthC = 80;
		Food (2, "Carrot", "Carrot");

		Level_2 level_2 = levels [3].AddComponent<Level_2> ();
		level_2.PlayerC = player;
		level_2.ManaC = 80;
		Goal (3, "WaterPoint", "WaterPoint", 5);

		Level4 level4 = levels [4].AddComponent<Level4> ();
		level4.PlayerC = player.transform;
		level4.MateC = Goal (4, "Mate", "Mate", 20).transform;
		level4.particalEnd = New ("Hearts", levels [4], false);
		Food (4, "DigSpot", "Carrot2");

		Level_4 level_4 = levels [5].AddComponent<Level_4> ();
		level_4.PlayerC = player.transform;
		level_4.MateC = Goal (5, "Mate", "Mate", 20).transform;
		level_4.IsTrig = true;

		MateFind mateFind = levels [6].AddComponent<MateFind> ();
		mateFind.PlayerC = player.transform;
		mateFind.MateC = Goal (6, "Mate", "Mate", 20).transform;
		mateFind.particalEnd = New ("Hearts", levels [6], false);

		levels [7].AddComponent<TrigAlly> ();
		for (int i = 1; i <= 3; i++)
		{
			// Three allies stand at 5, 10 and 15 units ahead of the eighth level's start.
			Goal (7, "Ally " + i, "Ally", 5 * i);
		}
	}
}
