/*
 * Drives the scene through typed commands ("click", "wait", "send", "show") and checks the results
 * in scene objects, printed output, PlayerPrefs and Time.timeScale. Each test starts from the
 * reset state that SceneTest's constructor sets up: empty saved data, timeScale 1 and no coins.
 * Open then waits 3 seconds for the menu. PlayerRecorder, added to "Player", collects the messages
 * the player object receives. Many assertions bracket a moment between two waits, so changing a
 * wait can move an event to the other side of an assertion.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
	[Fact]
	public void StartingARunSwitchesCamerasAndCountsTheClock ()
	{
		Open ();
		// The recorder has to be attached before the run starts, or the PlayerMove message would
		// arrive at an object that notes nothing.
		Find ("Player").AddComponent<PlayerRecorder> ();
		Do ("click PLAY", "wait 3", "click uplay");
		Assert.True (Find ("Main Camera").camera.enabled);
		Assert.False (Find ("Camera").camera.enabled);
		Assert.True (Find ("Main Camera").GetComponent<SmoothFollow> ().enabled);
		Do ("wait 0.9");
		Assert.Empty (PlayerRecorder.heard);
		// PlayerMove arrives after 0.9 seconds and no later than 2 seconds (0.9 + 1.1) after
		// clicking uplay, and by then the clock label reads two whole seconds.
		Do ("wait 1.1");
		Assert.Equal (new[] { "PlayerMove" }, PlayerRecorder.heard);
		Assert.InRange (Find ("Camera").camera.fieldOfView, 58, 60);
		Assert.Equal ("00:02", Text ("ttimei"));
		AssertShown (Shown (), "bgi", "pausei", "scorei", "timei", "tscorei", "ttimei");
		Do ("send ScoreHandler AddScore", "wait 0.1");
		// The test pins no exact score per AddScore, only a range. Later tests compare against
		// Score.score instead of a literal.
		Assert.InRange (int.Parse (Text ("tscorei")), 10, 49);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeOrHomeUnfreezes ()
	{
		Open ();
		StartRun ();
		Do ("click pausei", "wait 0.2");
		Assert.Equal (0, Time.timeScale);
		string shown = Shown ();
		AssertShown (shown, "pausebg", "pmore", "resume", "phome");
		// Both the two leading spaces and the colon are part of the match, so only a whole element
		// line from show counts.
		Assert.DoesNotContain ("  bgi:", shown);
		Do ("wait 2");
		// StartRun left the clock at 00:02, and the 2 paused seconds add nothing.
		Assert.Equal ("00:02", Text ("ttimei"));
		Do ("click resume", "wait 1.5");
		Assert.Equal (1, Time.timeScale);
		// Resuming from 2 and waiting 1.5 seconds shows 00:03, because the label counts whole
		// seconds.
		Assert.Equal ("00:03", Text ("ttimei"));
		AssertShown (Shown (), "bgi", "pausei");
		Do ("send ScoreHandler ShowScore", "wait 1.1", "click inpause", "wait 0.2");
		Assert.Equal (0, Time.timeScale);
		ScoreHandler before = Score;
		Do ("click phome");
		Assert.Equal (1, Time.timeScale);
		// Score looks ScoreHandler up by name on each call, so a different instance means the
		// scene was reloaded.
		Assert.NotSame (before, Score);
	}

	[Fact]
	public void SaveMeCountsDownThenLetsThePlayerDie ()
	{
		Open ();
		Find ("Player").AddComponent<PlayerRecorder> ();
		Do ("send ScoreHandler AddScore", "send ScoreHandler SaveMe");
		// The timecount label steps 3, 2, 1, 0 once per second after SaveMe.
		foreach (string count in new[] { "3", "2", "1", "0" }) {
			Do ("wait 1");
			Assert.Equal (count, Text ("timecount"));
		}
		Do ("wait 0.2");
		Assert.DoesNotContain ("  saveme:", Shown ());
		Assert.Equal (new[] { "LivesCheck False" }, PlayerRecorder.heard);
		// Saved data starts empty, so this run's score becomes the high score.
		Assert.Equal (Score.score, PlayerPrefs.GetInt ("Highscore"));
	}

	[Fact]
	public void SaveMeTapSpendsASavedLifeAndClosesOnce ()
	{
		Open ();
		Find ("Player").AddComponent<PlayerRecorder> ();
		Do ("send ScoreHandler SaveMe", "wait 0.5", "click saveme", "wait 0.2");
		// One tap, starting from empty saved data, leaves TotalLives at 2, and the lives label
		// matches it.
		Assert.Equal (2, PlayerPrefs.GetInt ("TotalLives"));
		Assert.Equal ("2", Text ("lives"));
		Assert.DoesNotContain ("  saveme:", Shown ());
		Do ("wait 5");
		// After a further 5 seconds the player has heard only LivesCheck True, with no LivesCheck
		// False from the countdown.
		Assert.Equal (new[] { "LivesCheck True" }, PlayerRecorder.heard);
	}

	[Fact]
	public void SaveMeTapWithNoLifeLeftDoesNothingUntilALifeIsAdded ()
	{
		// The value is set before Open so the scene reads zero lives when it loads.
		PlayerPrefs.SetInt ("TotalLives", 0);
		Open ();
		Do ("send ScoreHandler SaveMe", "wait 0.5", "click saveme", "wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalLives"));
		AssertShown (Shown (), "saveme");
		Do ("send ScoreHandler AddLife");
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalLives"));
		Assert.Equal ("1", Text ("lives"));
	}

	[Fact]
	public void LevelFailAddsTheCoinsAndKeepsAHigherHighScore ()
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		PlayerPrefs.SetInt ("Highscore", 1000);
		Open ();
		Do ("send ScoreHandler AddScore", "send ScoreHandler AddScore", "send ScoreHandler AddScore", "send ScoreHandler ShowHighScore");
		// Three AddScore calls give 3 coins, and 100 + 3 = 103.
		Assert.Equal (103, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("Highscore"));
		Assert.Equal ("3", Text ("coins"));
		Assert.Equal ("103", Text ("totalscore"));
		Assert.Equal ("1000", Text ("hscore"));
		Assert.Equal (Score.score.ToString (), Text ("tscore"));
		Do ("wait 2");
		// The LEVEL_FAIL ad request comes after 2 seconds but by 2.2 seconds.
		Assert.DoesNotContain ("LEVEL_FAIL", Printed);
		Do ("wait 0.2");
		Assert.Contains ("Ads: ShowAd LEVEL_FAIL (no ad shown)", Printed);
		Do ("wait 1");
		AssertShown (Shown (), "scorebg", "tscore", "hscore", "coins", "runagain", "sShare", "sHome", "scmore");
	}

	[Fact]
	public void HighScoreRisesPastTheStoredOneAndAFreshTotalCountsCoinsOnce ()
	{
		// The stored 9 is below the 10 or more that one AddScore scored in the first test, so the
		// high score rises.
		PlayerPrefs.SetInt ("Highscore", 9);
		Open ();
		Do ("send ScoreHandler AddScore", "send ScoreHandler ShowHighScore");
		Assert.Equal (Score.score, PlayerPrefs.GetInt ("Highscore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void ScorePanelSharesRunsAgainAndGoesHome ()
	{
		Open ();
		StartRun ();
		// The 3.2-second wait lets the score panel's buttons appear before sShare is clicked.
		Do ("send ScoreHandler AddScore", "send ScoreHandler ShowHighScore", "wait 3.2", "click sShare");
		Assert.Contains ("Ads: Share", Printed);
		Do ("click runagain");
		Assert.Equal (0, Score.score);
		Assert.Equal (0, ScoreHandler.coins);
		Assert.Contains ("Ads: ShowAd GAME_PLAY (no ad shown)", Printed);
		Do ("wait 2.5");
		string shown = Shown ();
		AssertShown (shown, "uplay", "nnext");
		Assert.DoesNotContain ("  scorebg:", shown);
		Do ("click uplay", "wait 2", "send ScoreHandler AddScore", "send ScoreHandler ShowHighScore", "wait 3.2");
		ScoreHandler before = Score;
		Do ("click sHome");
		Assert.Contains ("Ads: ShowAd MENU (no ad shown)", Printed);
		Assert.NotSame (before, Score);
		Do ("wait 1");
		Assert.Equal (0, ScoreHandler.coins);
	}

	[Fact]
	public void ScoreHandlerMessagesSaveTheTotalAndBuyItems ()
	{
		PlayerPrefs.SetInt ("Highscore", 900);
		Open ();
		Do ("send ScoreHandler TotalScoreCheck 500");
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
		Score.item2value = 100;
		Score.item3value = 30;
		Do ("send ScoreHandler BuyItemItem2", "send ScoreHandler BuyItemItem3");
		// 500 − 100 − 30 = 370.
		Assert.Equal (370, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal ("true", PlayerPrefs.GetString ("Item2buyed"));
		Assert.Equal ("true", PlayerPrefs.GetString ("Item3buyed"));
		Assert.Equal (900, PlayerPrefs.GetInt ("Highscore"));
	}

	[Fact]
	public void TimeOffStopsTheClockAndAnotherShowInGameCountsOnceASecond ()
	{
		Open ();
		Do ("send ScoreHandler ShowInGame", "send ScoreHandler AddScore", "wait 2", "send ScoreHandler TimeOFF", "wait 2");
		Assert.Equal ("00:02", Text ("ttimei"));
		Do ("send ScoreHandler ShowInGame", "wait 3");
		// Counting on from 2 would read 00:05, and ticking twice a second would read 00:06. 00:03
		// means the clock restarted and ticks once a second.
		Assert.Equal ("00:03", Text ("ttimei"));
		Do ("send ScoreHandler RestartPlayer", "wait 0.1");
		Assert.Equal ("0", Text ("tscorei"));
		Do ("send ScoreHandler ShowScore", "wait 1.1");
		AssertShown (Shown (), "inpause");
	}

	[Fact]
	public void CheckLevelReloadsTheSceneTwoSecondsLaterWithNoCoins ()
	{
		Open ();
		Do ("send ScoreHandler AddScore", "send ScoreHandler AddScore");
		ScoreHandler before = Score;
		Do ("send ScoreHandler CheckLevel", "wait 1.9");
		Assert.Same (before, Score);
		// The reload lands between 1.9 and 2.1 seconds after CheckLevel.
		Do ("wait 0.2");
		Assert.NotSame (before, Score);
		Assert.Equal (0, ScoreHandler.coins);
	}

	[Fact]
	public void MenuRestartPlayerShowsTheMenuCameraThenFollowsThePlayer ()
	{
		Open ();
		Find ("Player").AddComponent<PlayerRecorder> ();
		StartRun ();
		// StartRun already produced a PlayerMove, so it is cleared to count only messages that
		// follow the restart.
		PlayerRecorder.heard.Clear ();
		Do ("send Menu RestartPlayer");
		Assert.True (Find ("Camera").camera.enabled);
		Assert.False (Find ("Main Camera").GetComponent<SmoothFollow> ().enabled);
		Do ("wait 2");
		Assert.False (Find ("Camera").camera.enabled);
		Assert.True (Find ("Main Camera").GetComponent<SmoothFollow> ().enabled);
		Assert.True (Find ("t6").active);
		Assert.Empty (PlayerRecorder.heard);
		Do ("wait 1");
		Assert.Equal (new[] { "PlayerMove" }, PlayerRecorder.heard);
	}

	[Fact]
	public void EditorResetClearsSavedDataOnlyInTheEditor ()
	{
		foreach (bool editor in new[] { false, true }) {
			PlayerPrefs.SetInt ("TotalScore", 500);
			Application.isEditor = editor;
			// Application.isEditor is set before loading so the scene sees it.
			Host.Load (Example.Build);
			Score.IsDataBaseReset = true;
			Do ("wait 0.1");
			// Only the editor pass wipes TotalScore back to 0.
			Assert.Equal (editor ? 0 : 500, PlayerPrefs.GetInt ("TotalScore"));
		}
	}
}
