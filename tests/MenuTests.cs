/*
 * Tests the main menu and the skin shop scene, using the Logged and Loaded helpers from
 * LevelTests. The shop has six skins whose index wraps at both ends. Purchases are kept in "Skin
 * n" prefs and paid from TotalScore, and playing from the shop saves the chosen index as
 * "MNumber". Shop opens the shop with a chosen points balance.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static InApp Shop (int points)
	{
		Scenes.Start ("InApp");
		// TotalScore is set before the first frame runs, so the shop's score text shows it.
		PlayerPrefs.SetInt ("TotalScore", points);
		Scenes.Run (0.1f);
		return Scenes.Find<InApp> ("Shop");
	}

	[Fact]
	public void MainMenuButtons ()
	{
		Scenes.Start ("MainMenu");
		// The first menu frame logs the ads initialization.
		Assert.Contains ("Ads: initialize True", LevelTests.Logged (() => Scenes.Run (0.1f)));
		MainMenu menu = Scenes.Find<MainMenu> ("Menu");
		Assert.False (menu.SettingWind.activeSelf);
		menu.Setting ();
		Assert.True (menu.SettingWind.activeSelf);
		menu.SettingOFF ();
		Assert.False (menu.SettingWind.activeSelf);
		AudioSource music = Scenes.Find<AudioSource> ("MusicManager");
		// Music switches between volume 0 and 0.5 and click sound between 0 and 1, and each change
		// swaps the button sprite.
		menu.MusicTrig ();
		Assert.Equal (0, music.volume);
		Assert.Equal ("music off", menu.MusicButton.GetComponent<Image> ().sprite.name);
		menu.MusicTrig ();
		Assert.Equal (0.5f, music.volume);
		Assert.Equal ("music on", menu.MusicButton.GetComponent<Image> ().sprite.name);
		menu.ClickTrig ();
		Assert.Equal (0, menu.ClickSource.volume);
		Assert.Equal ("click off", menu.ClickButton.GetComponent<Image> ().sprite.name);
		menu.ClickTrig ();
		Assert.Equal (1, menu.ClickSource.volume);
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=", LevelTests.Logged (menu.Rate));
		Assert.Contains ("Open URL: https://play.google.com/store/apps/dev?id=", LevelTests.Logged (menu.More));
		Assert.Contains ("Quit", LevelTests.Logged (menu.Exit));
		menu.Play ();
		Scenes.Run (0.1f);
		Assert.Equal ("InApp", LevelTests.Loaded);
	}

	[Fact]
	public void MusicSurvivesLoadsUntilHome ()
	{
		Scenes.Start ("MainMenu");
		Scenes.Run (0.1f);
		// The MusicManager object carries over from the menu to the shop and the level; Home
		// destroys it at once, and the reloaded menu makes a new one.
		GameObject music = GameObject.Find ("MusicManager");
		Scenes.Find<MainMenu> ("Menu").Play ();
		Scenes.Run (0.1f);
		Scenes.Find<InApp> ("Shop").Play ();
		Scenes.Run (0.2f);
		Assert.Equal (music, GameObject.Find ("MusicManager"));
		LevelManager.ins.Home ();
		Assert.False (music);
		Scenes.Run (0.1f);
		Assert.True (GameObject.Find ("MusicManager"));
		Assert.Equal ("MainMenu", LevelTests.Loaded);
	}

	[Fact]
	public void ShopBrowsesSixSkins ()
	{
		InApp shop = Shop (700);
		// The Skin 2 flag is set after the shop loads but still shows as "Purchased", so each
		// browse reads the prefs again.
		PlayerPrefs.SetInt ("Skin 2", 1);
		Assert.Equal ("700", shop.ScoreTOtal.text);
		shop.Next ();
		Scenes.Run (0.1f);
		Assert.Equal ("500", shop._Purchasetext.text);
		Assert.Equal ("Skin 1", shop.playerMesh.material.name);
		Assert.True (shop.BuyButton.activeSelf);
		Assert.False (shop.PlayButton.activeSelf);
		shop.Next ();
		Assert.Equal ("Purchased", shop._Purchasetext.text);
		Assert.True (shop.PlayButton.activeSelf);
		// Index 0 is free and shows no Buy button. Back from 0 wraps to 5, priced 3000, and Next
		// from 5 wraps back to 0.
		shop.Back ();
		shop.Back ();
		Assert.Equal ("Free", shop._Purchasetext.text);
		Assert.False (shop.BuyButton.activeSelf);
		shop.Back ();
		Assert.Equal (5, shop.indexMaterial);
		Assert.Equal ("3000", shop._Purchasetext.text);
		shop.Next ();
		Assert.Equal (0, shop.indexMaterial);
	}

	[Fact]
	public void BuyingTakesThePriceOnce ()
	{
		InApp shop = Shop (1200);
		shop.Next ();
		shop.PurchasePlayer ();
		Assert.True (shop.BuyPopUp.activeSelf);
		Assert.False (shop.NotEnough.activeSelf);
		// 1200 − 500 leaves 700; the second BuyPlayer does not charge again. Skin 2 costs more
		// than 700, so the not-enough popup shows.
		shop.BuyPlayer ();
		shop.BuyPlayer ();
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Skin 1"));
		shop.BuyPopUp.SetActive (false);
		shop.Next ();
		shop.PurchasePlayer ();
		Assert.True (shop.NotEnough.activeSelf);
		Assert.False (shop.BuyPopUp.activeSelf);
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void BrowsingWaitsWhileAPopupShows ()
	{
		InApp shop = Shop (0);
		shop.Next ();
		shop.PurchasePlayer ();
		// While either popup is shown, Next and Back leave the index alone.
		shop.Next ();
		shop.Back ();
		Assert.Equal (1, shop.indexMaterial);
		shop.NotEnough.SetActive (false);
		shop.BuyPopUp.SetActive (true);
		shop.Back ();
		Assert.Equal (1, shop.indexMaterial);
	}

	[Fact]
	public void PlayFromTheShopSavesTheSkin ()
	{
		InApp shop = Shop (0);
		shop.Next ();
		shop.Next ();
		// Playing with index 2 selected saves 2 as "MNumber" and loads Level 1.
		shop.Play ();
		Scenes.Run (0.2f);
		Assert.Equal (2, PlayerPrefs.GetInt ("MNumber"));
		Assert.Equal ("Level 1", MadLevelManager.MadLevel.currentLevelName);
		Assert.True (LevelManager.ins);
		Shop (0).Home ();
		Scenes.Run (0.1f);
		Assert.Equal ("MainMenu", LevelTests.Loaded);
	}
}
