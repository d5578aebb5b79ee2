/*
 * Plays newmenu and ScoreHandler through Example's typed commands and checks the outcome in what
 * Show lists, in PlayerPrefs, in element textures and texts, and in printed output. Each test may
 * save values first, then opens the scene and alternates taps with waits; the waits let tweens
 * settle, because Show lists only active elements whose centre is on screen.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void OpeningBringsTheMenuWithTheSavedBalance ()
	{
		PlayerPrefs.SetInt ("TotalScore", 1234);
		PlayerPrefs.SetString (gameEnum.buy80, "true");
		Open ();
		string shown = Shown ();
		AssertShown (shown, "menuTitle", "PLAY", "settings", "more games", "AVAILABLE", "plus");
		Assert.Contains ("  availableamount: \"1234\"", shown);
		// Opening marks the first character as owned; with the 80k pack saved as bought, its
		// button buycash1 is switched off while the 650k one stays.
		Assert.Equal (1, PlayerPrefs.GetInt ("player1buyed"));
		Assert.False (Find ("buycash1").active);
		Assert.True (Find ("buycash2").active);
		// Fitted from the 800 by 480 layout to the 1280 by 720 screen.
		Assert.Equal (new Rect (0, 0, 512, 60), Find ("PLAY").guiTexture.pixelInset);
	}

	[Fact]
	public void SettingsOpenMuteAndClose ()
	{
		Open ();
		Do ("click settings", "wait 1.5");
		string shown = Shown ();
		AssertShown (shown, "settingsbg", "off", "smore", "close");
		Assert.DoesNotContain ("  PLAY:", shown);
		Do ("click off");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("on", Texture ("off"));
		Do ("click off");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("off", Texture ("off"));
		Do ("click close", "wait 3");
		shown = Shown ();
		AssertShown (shown, "PLAY");
		Assert.DoesNotContain ("  off:", shown);
	}

	[Fact]
	public void MoreGamesAsksTheAdServiceFromEveryPanel ()
	{
		Open ();
		Do ("click more games", "click settings", "wait 1.5", "click smore", "click close", "wait 3");
		StartRun ();
		Do ("click pausei", "wait 0.2", "click pmore", "click resume", "wait 1");
		Do ("send ScoreHandler ShowHighScore", "wait 3.2", "click scmore");
		// Splitting on the phrase yields one piece more than its occurrences: four requests, from
		// the menu, settings, pause menu and score panel.
		Assert.Equal (4, Printed.Split ("Ads: ShowMoreGames").Length - 1);
	}

	[Fact]
	public void CashStoreOpensFromMenuAndCharacterScreenAndRefusesUnpaid ()
	{
		// onTimeclick is private, so it is set and read by reflection; the stub store refuses
		// inside the same click, and that refusal is expected to clear it.
		FieldInfo onTimeclick = typeof (newmenu).GetField ("onTimeclick", BindingFlags.Instance | BindingFlags.NonPublic);
		Open ();
		Do ("click plus", "wait 2");
		AssertShown (Shown (), "buycashbg", "buycash1", "buycash2", "buyhome", "freecashbtn");
		onTimeclick.SetValue (Menu, true);
		Do ("click buycash1");
		Assert.Contains ("GoogleIAB: purchaseProduct 80kcash refused: not paid", Printed);
		Assert.False ((bool) onTimeclick.GetValue (Menu));
		Do ("click buyhome", "wait 3");
		AssertShown (Shown (), "PLAY");
		Do ("click PLAY", "wait 3", "click plus", "wait 2");
		// Opened from the character screen, the store hides uplay, and going home returns there
		// rather than to the menu.
		Assert.DoesNotContain ("  uplay:", Shown ());
		Do ("click buyhome", "wait 3");
		AssertShown (Shown (), "uplay", "nnext");
	}

	[Fact]
	public void OwnedPackIsNotAskedFor ()
	{
		PlayerPrefs.SetString (gameEnum.buy80, "true");
		Open ();
		Do ("click plus", "wait 2");
		// A tap where buycash1 stands when it is shown.
		Host.Press (new Vector3 (.3f * 1280 + 256, .5f * 720 + 24, 0));
		// 256 and 24 are half of buycash1's fitted size (320 × 1.6 by 32 × 1.5), so the press
		// lands on its centre; click cannot be used, as Find skips the inactive element.
		Host.Frame (Example.FrameTime);
		Assert.DoesNotContain ("purchaseProduct", Printed);
	}

	[Fact]
	public void FreeCashPanelOpensFromTheStoreAndGoesHome ()
	{
		PlayerPrefs.SetInt ("TotalScore", 42);
		Open ();
		Do ("click plus", "wait 2", "click freecashbtn", "wait 3");
		string shown = Shown ();
		AssertShown (shown, "freecashbg", "freelike", "freeshare", "freedownload", "freehome", "uplus");
		Assert.Contains ("  uaamount: \"42\"", shown);
		Assert.DoesNotContain ("  buycash1:", shown);
		Do ("click freehome", "wait 3");
		shown = Shown ();
		AssertShown (shown, "PLAY");
		Assert.DoesNotContain ("  freehome:", shown);
	}

	/// <summary>
	/// Exactly the chosen model is active, 1c shows its texture, and uplay reads playing only for
	/// character 1, the one owned by default.
	/// </summary>
	static void AssertCharacter (int number)
	{
		string[] names = { "tt1", "t2", "t3", "t4", "t5", "tt6" };
		for (int i = 1; i <= 6; i++)
			Assert.Equal (i == number, Find ("player" + i).active);
		Assert.Equal (names[number - 1], Texture ("1c"));
		Assert.Equal (number == 1 ? "playing" : "buy", Texture ("uplay"));
	}

	[Fact]
	public void CharacterScreenZoomsInAndStepsThroughTheCharacters ()
	{
		Open ();
		Do ("click PLAY", "wait 1.9");
		Assert.Equal ("t1", Find ("Menu").audio.clip.name);
		Do ("wait 1.1");
		Assert.Equal ("changeaudio", Find ("Menu").audio.clip.name);
		Assert.InRange (Find ("Camera").camera.fieldOfView, 28, 29);
		AssertShown (Shown (), "bottom", "1c", "nnext", "nprev", "C1", "C6", "uplay", "AVAILABLE", "availableamount");
		// One step past either end changes nothing, so the next step back lands beside that end.
		Do ("click nprev", "wait 0.3");
		// Six steps forward from character 1: Math.Min keeps the expected character at 6 on the
		// seventh step, which must change nothing.
		for (int i = 2; i <= 7; i++) {
			Do ("click nnext", "wait 0.3");
			AssertCharacter (Math.Min (i, 6));
		}
		for (int i = 5; i >= 1; i--) {
			Do ("click nprev", "wait 0.3");
			AssertCharacter (i);
		}
	}

	void TryToBuyCharacterTwo (int saved)
	{
		PlayerPrefs.SetInt ("TotalScore", saved);
		Open ();
		Do ("click PLAY", "wait 3", "click nnext", "wait 0.3", "click uplay", "wait 0.1");
	}

	[Fact]
	public void BuyingACharacterTakesItsPrice ()
	{
		TryToBuyCharacterTwo (20000);
		Assert.Equal (1, PlayerPrefs.GetInt ("player2buyed"));
		// 20000 less 5000 left means character two costs 15000.
		Assert.Equal (5000, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal ("5000", Text ("availableamount"));
		Assert.Equal ("playing", Texture ("uplay"));
	}

	[Fact]
	public void TooFewCoinsBuyNothing ()
	{
		// One coin short of the 15000 price.
		TryToBuyCharacterTwo (14999);
		Assert.Equal (0, PlayerPrefs.GetInt ("player2buyed"));
		Assert.Equal (14999, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal ("buy", Texture ("uplay"));
	}

	[Fact]
	public void UnlockingAllCharactersOwnsTwoToSix ()
	{
		Open ();
		// Unlocked before the character screen opens, so every later step shows playing.
		newmenu.BuyAllRobot ();
		Do ("click PLAY", "wait 3");
		for (int i = 2; i <= 6; i++) {
			Do ("click nnext", "wait 0.3");
			Assert.Equal ("playing", Texture ("uplay"));
		}
	}

	[Fact]
	public void PopUpShowsOneOfThreeAndClosesToTheScorePanel ()
	{
		Open ();
		Do ("send Menu ShowPopUp", "wait 0.2");
		// The popup picks one of three textures at random, so any of them passes.
		Assert.Contains (Texture ("firstbg"), new[] { "pop1", "pop2", "pop3" });
		AssertShown (Shown (), "firstbg", "buy6", "closebtn");
		Do ("click closebtn", "wait 3.2");
		string shown = Shown ();
		Assert.DoesNotContain ("  closebtn:", shown);
		AssertShown (shown, "scorebg", "runagain");
		Assert.True (Score.dead);
	}
}
