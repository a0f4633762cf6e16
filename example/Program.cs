/*
 * Plays the session by calling the game's public methods in order, advancing simulated time with
 * Run and printing, with Show, the visible UI, the current level's health and mana and the saved
 * TotalScore. Objects of a newly loaded scene are looked up only after a Run, and the shop's
 * NotEnough and BuyPopUp popups are closed by hand after each purchase attempt.
 */
using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one session as a user would, from the main menu to buying a skin, printing after each step
/// what the screen shows.
/// </summary>
public static class Program
{
	static void Main ()
	{
		// Starting through Scenes.Start wipes PlayerPrefs, so TotalScore and the chosen skin begin
		// at zero.
		Scenes.Start ("MainMenu");
		Run (0.1f, "Main menu");
		MainMenu menu = Scenes.Find<MainMenu> ("Menu");
		menu.Setting ();
		Show ("Settings opened");
		menu.MusicTrig ();
		Show ("Music off: volume " + menu.MusicSource.GetComponent<AudioSource> ().volume + ", " + menu.MusicButton.GetComponent<Image> ().sprite.name);
		menu.MusicTrig ();
		Show ("Music on: volume " + menu.MusicSource.GetComponent<AudioSource> ().volume + ", " + menu.MusicButton.GetComponent<Image> ().sprite.name);
		menu.SettingOFF ();
		// The shop is looked up only after the Run below, since a scene requested during a step is
		// built when that frame ends.
		menu.Play ();
		Run (0.1f, "Play: the skin shop");

		InApp shop = Scenes.Find<InApp> ("Shop");
		shop.Next ();
		Show ("Next skin");
		shop.PurchasePlayer ();
		Show ("Buy it");
		shop.NotEnough.SetActive (false);
		shop.Back ();
		Show ("Popup closed, back to the free skin");
		shop.Play ();
		Run (0.2f, "Play: level select, then the first level's intro");
		Run (4.5f, "Intro over");
		LevelManager.ins.OK ();
		Run (1, "OK");
		Scenes.Walk ("Carrot");
		Show ("Walked onto the carrot");
		DrinkWater.ins.SetObjChild ();
		Run (2.1f, "Eaten: level cleared");
		Run (3, "Success screen");
		Run (2.3f, "The next level loads by itself");

		Run (4.5f, "Intro over");
		LevelManager.ins.OK ();
		Scenes.Walk ("WaterPoint");
		Show ("Walked to the water");
		DrinkWater.ins.DrinkC ();
		Run (2, "Drunk: level cleared");
		Run (3, "Success screen");
		LevelManager.ins.Home ();
		Run (0.1f, "Home");

		Scenes.Find<MainMenu> ("Menu").Play ();
		Run (0.1f, "Play: the skin shop");
		shop = Scenes.Find<InApp> ("Shop");
		shop.Next ();
		shop.PurchasePlayer ();
		Show ("Next skin, buy it");
		shop.BuyPlayer ();
		shop.BuyPopUp.SetActive (false);
		Show ("Bought");
		shop.Play ();
		Run (0.2f, "Play with skin " + PlayerPrefs.GetInt ("MNumber"));
	}

	static void Run (float seconds, string step)
	{
		Scenes.Run (seconds);
		Show (step);
	}

	static void Show (string step)
	{
		Console.WriteLine ("== " + step);
		// The g test drops UI objects destroyed by scene loads, which read as false; objects with
		// a Text also print their text.
		var shown = Scenes.ui.Where (g => g && g.activeInHierarchy).Select (g => g.name + (g.GetComponent<Text> () ? " \"" + g.GetComponent<Text> ().text + "\"" : ""));
		Console.WriteLine ("   shows: " + string.Join (", ", shown));
		// DrinkWater.ins is tested as a Unity object, so outside gameplay, or once its object is
		// destroyed, only the points print.
		string status = DrinkWater.ins ? MadLevel.currentLevelName + ": health " + DrinkWater.ins.GetComponent<StatusC> ().health + ", mana " + DrinkWater.ins.GetComponent<StatusC> ().mana + ", " : "";
		Console.WriteLine ("   " + status + "total points " + PlayerPrefs.GetInt ("TotalScore"));
	}
}
