/*
 * Runs the heads-up display, pause menu, save-me prompt and end-of-run score screen of a running
 * game, and keeps lives, totals and the high score in PlayerPrefs. Start looks up every GUI
 * element by name once. Update then hit-tests each mouse click against the elements' screen rects,
 * while other methods run by name through Invoke, InvokeRepeating or StartCoroutine, or are never
 * called from inside this class. Panels are shown and hidden by tweening them with iTween between
 * on-screen viewport positions and off-screen ones such as y 1.5 or x 1.5. The save-me flow, the
 * run clock and the score screen all share score, coins, ttime, time, lives, check1 and livecheck.
 */
using System;
using System.Collections;
using UnityEngine;

public class ScoreHandler : MonoBehaviour
{
    /// <summary>
    /// When set, Start deletes every PlayerPrefs key, but only when running inside the editor.
    /// </summary>
    public bool IsDataBaseReset;
    GUITexture tilt;
    GUITexture scorebbb;
    GUITexture saveme;
    GUITexture saveMeTitle;
    GUITexture saveHeart;
    /// <summary>
    /// True only while a save-me click is being handled, so the LivesCheck broadcast in SaveBack
    /// carries true. CheckTimer only expires the countdown while this is false.
    /// </summary>
    public bool livecheck;
    public GameObject gameplayaudio;
    public GUIText timecount,livescount;
    /// <summary>
    /// Three is only the fallback. Start replaces it with the stored TotalLives whenever that key
    /// exists.
    /// </summary>
    public int lives = 3;
    GUITexture bgi;
    GUITexture pausei;
    GUITexture scorei;
    GUITexture timei;
    GUITexture sboxi;
    GUITexture tboxi;
    GUIText tscorei;
    GUIText ttimei;
    /// <summary>
    /// Seconds elapsed in the current run. Timer adds one each second, ShowInGame resets it to 0,
    /// and CheckScore turns it into the time bonus.
    /// </summary>
    public int ttime;
    public AudioClip a1;

    /// <summary>
    /// Purchase flags are kept as the strings "true" and "false", and the buy methods store them
    /// under Item2buyed and Item3buyed.
    /// </summary>
    public string item2buyed = "false";
    public string item3buyed = "false";

    GUITexture timebox;
    GUITexture tscorebox;
    GUITexture coinbox;
    GUITexture totbox;
    GUITexture ingamepause;

    GUITexture pausebg;
    GUITexture pmore;
    GUITexture resume;
    GUITexture phome;
    GUITexture scmore;

    GUITexture runagain;
    GUITexture sShare;
    GUITexture sHome;
    GUITexture fbshare;

    GUITexture scorebg;
    GUIText tscore;
    GUIText totscore;
    GUIText hscore;
    GUIText coinscore;
    GUIText timebonus;

    public GUISkin gskin;
    /// <summary>
    /// While true, Update copies score into the HUD score text every frame.
    /// </summary>
    bool shownormalscore;
    /// <summary>
    /// While true, OnGUI draws the stored high score as a label.
    /// </summary>
    bool showhighscore;
    public bool dead;
    public GameObject player;
    bool starting;
    /// <summary>
    /// Static, so the value survives scene reloads until Start zeroes it. It also serves as the
    /// default when TotalScore is read before that key exists.
    /// </summary>
    public static int totalscore = 0;

    public string item2 = "";
    public string item3 = "";
    public int item2value = 0;
    public int item3value = 0;
    public int score=0;
    public int highscore=0;
    /// <summary>
    /// Static coin count for the current run. AddScore adds one per call, and CheckScore adds the
    /// count to the stored TotalScore.
    /// </summary>
    public static int coins=0;
    /// <summary>
    /// The time bonus from CheckScore. It is only written into the timebonus text and never added
    /// to any total.
    /// </summary>
    public int timescore;
    /// <summary>
    /// Save-me countdown in seconds. Every path that opens or closes the prompt puts it back to 3.
    /// </summary>
    public int time = 3;
    /// <summary>
    /// Guards SaveBack so the save-me panel closes once per SaveMe; SaveMe clears it to arm the
    /// guard again.
    /// </summary>
    public bool check1 ;
    GameObject Menu;
    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.DeleteAll here wipes lives, totals, the high score and purchase flags alike.
        if(Application.isEditor)
        {
            if (IsDataBaseReset)
                PlayerPrefs.DeleteAll();
        }
        // Each GameObject.Find lookup below needs an object with exactly that name in the scene.
        // Find returns null otherwise, and the later .guiText or .guiTexture access throws.
        tilt = GUIUtils.FindAndFit("tilt");
        scorebbb = GUIUtils.FindAndFit("scorebbb");
        saveme = GUIUtils.FindAndFit("saveme");
        saveMeTitle = GUIUtils.FindAndFit("saveMeTitle");
        saveHeart = GUIUtils.FindAndFit("saveHeart");
        timecount = GameObject.Find("timecount").guiText;
        livescount = GameObject.Find("lives").guiText;

        bgi = GUIUtils.FindAndFit("bgi");
        pausei = GUIUtils.FindAndFit("pausei");
        scorei = GUIUtils.FindAndFit("scorei");
        timei = GUIUtils.FindAndFit("timei");
        sboxi = GUIUtils.FindAndFit("sboxi");
        tboxi = GUIUtils.FindAndFit("tboxi");
        tscorei = GameObject.Find("tscorei").guiText;
        ttimei = GameObject.Find("ttimei").guiText;

        scorebg = GameObject.Find("scorebg").guiTexture;
        // Centres a full-screen rect on the object's transform. On an 800x480 screen the inset
        // becomes (-400, -240, 800, 480).
        scorebg.pixelInset = new Rect((-Screen.width) / 2, (-Screen.height) / 2, Screen.width, Screen.height);
        // Both fields are static and keep their values across Application.LoadLevel, so every
        // fresh scene starts the run totals from zero here.
        totalscore = 0;
        coins = 0;

		tscore = GameObject.Find ("tscore").guiText;
		totscore = GameObject.Find("totalscore").guiText;
		hscore = GameObject.Find("hscore").guiText;
		coinscore = GameObject.Find ("coins").guiText;
		timebonus = GameObject.Find ("timebonus").guiText;

		fbshare = GUIUtils.FindAndFit ("fbshare");
		sHome = GUIUtils.FindAndFit ("sHome");
		runagain = GUIUtils.FindAndFit ("runagain");
		sShare = GUIUtils.FindAndFit ("sShare");
		scmore = GUIUtils.FindAndFit ("scmore");

		ingamepause = GUIUtils.FindAndFit ("inpause");

		tscorebox = GUIUtils.FindAndFit ("tscorebox");
		coinbox = GUIUtils.FindAndFit ("coinbox");
		totbox = GUIUtils.FindAndFit ("totbox");
		timebox = GUIUtils.FindAndFit ("timebox");
		pausebg = GUIUtils.FindAndFit ("pausebg");
		pmore = GUIUtils.FindAndFit ("pmore");
		resume = GUIUtils.FindAndFit ("resume");
		phome = GUIUtils.FindAndFit ("phome");

        this.Menu = GameObject.Find("Menu");

        // A stored TotalLives value wins over the field's value.
        lives = PlayerPrefs.GetInt("TotalLives", lives);
        livescount.guiText.text = lives.ToString();
        Debug.Log(PlayerPrefs.GetInt("TotalScore", ScoreHandler.totalscore));
        Debug.Log(PlayerPrefs.GetInt("TotalLives", lives));
        // Font sizes follow screen height: a 480 px screen gives 48 for the countdown and 24 for
        // the lives count.
        timecount.guiText.fontSize = Screen.height / 10;
        livescount.guiText.fontSize = Screen.height / 20;
    }
    void Update()
    {
        // Refreshed every frame, so the HUD score follows AddScore with no further call.
        if (shownormalscore == true)
        {
            tscorei.guiText.text = score.ToString();
        }

        // Every handler here is its own if over the same click, so a click inside several
        // overlapping rects fires all of them in that frame.
        if (Input.GetMouseButtonDown(0))
        {
            if (pmore.GetScreenRect().Contains(Input.mousePosition))
            {
                print("paused Mgames");
                // The instance is tested first, so with no ads manager in the scene the click does
                // nothing.
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.ShowMoreGames();
                }
            }
            if (scmore.GetScreenRect().Contains(Input.mousePosition))
            {
                print("score Mgames");
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.ShowMoreGames();
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // A life can be spent only while the stored TotalLives is above zero. The check reads
            // PlayerPrefs, not the lives field.
            if (saveme.GetScreenRect().Contains(Input.mousePosition))
            {
                if (PlayerPrefs.GetInt("TotalLives", lives) > 0)
                {
                    // livecheck is raised before SaveBack so the broadcast tells the player a life
                    // was used. The countdown is then cancelled so CheckTimer cannot close the
                    // prompt a second time.
                    livecheck = true;
                    lives--;
                    PlayerPrefs.SetInt("TotalLives", lives);
                    livescount.guiText.text = lives.ToString();
                    SaveBack();
                    time = 3;
                    CancelInvoke("CheckTimer");
                    livecheck = false;
                }
            }

            if (pausei.GetScreenRect().Contains(Input.mousePosition))
            {
                // The HUD is hidden first, then the pause menu slides in and the in-game pause
                // button moves off, all in 0.1 s, before FreezeTimeAfterTweens freezes time.
                DummyBackInGame();
                iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", 0.05, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(resume.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(phome.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                // WaitForSeconds counts scaled time, which is still 1 here. The 0.1 s tweens
                // therefore finish before timeScale drops to 0 and stops them mid-way.
                StartCoroutine("FreezeTimeAfterTweens");
            }
            // Restarts the run inside the same scene. Because nothing is reloaded, score, coins
            // and dead are reset by hand below.
            if (runagain.GetScreenRect().Contains(Input.mousePosition))
            {
                print("run Again");
                gameplayaudio.audio.enabled = true;
                gameplayaudio.gameObject.SendMessage("GamePlayAudio");
                ScoreGoBack();
				// The player is looked up again by tag before the message is sent. FindWithTag
				// returns null if no object carries the tag.
				player = GameObject.FindWithTag("Player");
                Menu.SendMessage("UpgradeFadeIn");
                Menu.SendMessage("RestartPlayer1");
                player.gameObject.SendMessage("RestartPlayer1");
               
                dead = false;
                // The scene is not reloaded, so coins is zeroed here for the new run, as Start
                // zeroes it after a scene load.
                coins = 0;
                score = 0;
                DummyBackInGame();
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
                }
            }

            // Reloading the current scene runs Start again, which zeroes the static totals and
            // rereads the stored lives.
            if (sHome.GetScreenRect().Contains(Input.mousePosition))
            {
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
                }
                print("print scoreHome");
                Application.LoadLevel(Application.loadedLevel);
            }

            // Pauses like the HUD pause button, but the backdrop stops at x 0.12 and the HUD is
            // not hidden first.
            if (ingamepause.GetScreenRect().Contains(Input.mousePosition))
            {

                iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", 0.12, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));

                iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(resume.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(phome.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));

                iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                StartCoroutine("FreezeTimeAfterTweens");
            }
            // timeScale goes back to 1 first so the tweens started next can advance. Without a
            // "time" key they use iTween's default duration.
            if (resume.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1;
                DummyShowInGame();
                iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", -1.5, "easeType", iTween.EaseType.easeOutBack));

                iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(resume.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(phome.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
            }

            // Unfreezes time, starts the menu tweens, then reloads the scene in the same frame.
            if (phome.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1;
                iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", -1.5, "easeType", iTween.EaseType.easeOutBack));

                iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(resume.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
                iTween.MoveTo(phome.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));

                iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));
                Application.LoadLevel(Application.loadedLevel);
            }
            if(sShare.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("SHARE");
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.Share();
                }
            }
        }
    }

    /// <summary>
    /// Freezes the game 0.1 s after it starts, which is the length of the pause-menu tweens.
    /// </summary>
    IEnumerator FreezeTimeAfterTweens()
    {
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Each call adds 10 to 49 points, because the int overload of Random.Range excludes its
    /// maximum, and adds one coin.
    /// </summary>
    void AddScore()
    {
        score += UnityEngine.Random.Range(10, 50);
        coins += 1;
    }
    void OnGUI()
    {
        if (shownormalscore == true)
        {

        }
        // Reads the stored high score on every OnGUI pass, so the label shows saved changes at
        // once.
        if (showhighscore == true)
        {
            GUI.skin = gskin;
            GUI.Label(new Rect(Screen.width / 3, (Screen.height / 4), Screen.width, 100), "highscore " + PlayerPrefs.GetInt("Highscore", highscore));
        }
    }

    /// <summary>
    /// Only a strictly higher score is saved. With 300 stored, a score of 350 writes 350, while a
    /// score of 300 writes nothing.
    /// </summary>
    void SubmitHighscore()
    {
        if (score > PlayerPrefs.GetInt("Highscore", highscore))
        {
            highscore = score;
            PlayerPrefs.SetInt("Highscore", highscore);

        }
    }
    /// <summary>
    /// Slides the HUD in: the bar moves at once and its parts follow after a 0.5 s delay. It then
    /// restarts the run clock from 0, ticking once a second after a 1 s wait.
    /// </summary>
    void ShowInGame()
    {
        shownormalscore = true;
        iTween.MoveTo(bgi.gameObject, iTween.Hash("y", 0.92, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(pausei.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(scorei.gameObject, iTween.Hash("y", 0.97, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(timei.gameObject, iTween.Hash("y", 0.965, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(sboxi.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tboxi.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tscorei.gameObject, iTween.Hash("y", 0.96, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ttimei.gameObject, iTween.Hash("y", 0.98, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        tscorei.guiText.text = score.ToString();
        tscorei.guiText.fontSize = Screen.height / 30;
        ttimei.guiText.fontSize = Screen.height / 30;
        ttime = 0;
        InvokeRepeating("Timer", 1f, 1f);
    }

    /// <summary>
    /// Uses the same tweens as ShowInGame but leaves ttime and the Timer invoke untouched, so the
    /// run clock keeps counting from where it was. Fonts are sized at height/25 rather than
    /// height/30.
    /// </summary>
    void DummyShowInGame()
    {
        shownormalscore = true;
        iTween.MoveTo(bgi.gameObject, iTween.Hash("y", 0.92, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(pausei.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(scorei.gameObject, iTween.Hash("y", 0.97, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(timei.gameObject, iTween.Hash("y", 0.965, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(sboxi.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tboxi.gameObject, iTween.Hash("y", 0.92, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tscorei.gameObject, iTween.Hash("y", 0.96, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ttimei.gameObject, iTween.Hash("y", 0.98, "delay", 0.5, "easeType", iTween.EaseType.easeInQuad));
        tscorei.guiText.text = score.ToString();
        tscorei.guiText.fontSize = Screen.height / 25;
        ttimei.guiText.fontSize = Screen.height / 25;
    }
    /// <summary>
    /// Formats minutes and seconds with two digits each: ttime 75 shows "01:15".
    /// </summary>
    void Timer()
    {
        ttime++;
        ttimei.guiText.text = String.Format("{0:00}:{1:00}", ttime / 60, ttime % 60);
    }
    /// <summary>
    /// Stops the run clock and the per-frame score copy, then sends every HUD element to y 1.5 over
    /// 0.1 s.
    /// </summary>
    void GoBackInGame()
    {
        shownormalscore = false;
        CancelInvoke("Timer");
        iTween.MoveTo(bgi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(pausei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(scorei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(timei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(sboxi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tboxi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tscorei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ttimei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
    }

    /// <summary>
    /// Hides the HUD like GoBackInGame but keeps the clock running and shownormalscore unchanged.
    /// </summary>
    void DummyBackInGame()
    {
        iTween.MoveTo(bgi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(pausei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(scorei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(timei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(sboxi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tboxi.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(tscorei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ttimei.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeInQuad));
    }

    /// <summary>
    /// The time bonus is ttime times a random 10 to 19. A 30 s run gives between 300 and 570.
    /// </summary>
    void CheckScore()
    {
        if (score >= 0)
        {

            timescore = ttime * UnityEngine.Random.Range(10, 20);
            // The stored total plus this run's coins becomes the new total: stored 120 and coins 7
            // give 127.
            totalscore = PlayerPrefs.GetInt("TotalScore", ScoreHandler.totalscore) + coins;
            PlayerPrefs.SetInt("TotalScore", totalscore);
            SubmitHighscore();
        }


    }

    /// <summary>
    /// Waits two seconds of scaled time, then reloads the current scene.
    /// </summary>
    IEnumerator CheckLevel()
    {
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel(Application.loadedLevel);

    }

    void BuyItemItem2()
    {
        // The purchase price is subtracted from the stored TotalScore, and the new balance is
        // saved under that key.
        totalscore = PlayerPrefs.GetInt("TotalScore", totalscore) - item2value;
        // The flag is saved before the new balance, and both writes happen in the same call.
        item2buyed = "true";
        PlayerPrefs.SetString("Item2buyed", item2buyed);
        PlayerPrefs.SetInt("TotalScore", totalscore);

    }
    /// <summary>
    /// Same steps as BuyItemItem2, using item3value and the Item3buyed key: a balance of 500 and a
    /// price of 200 leave 300.
    /// </summary>
    void BuyItemItem3()
    {
        totalscore = PlayerPrefs.GetInt("TotalScore", totalscore) - item3value;
        item3buyed = "true";
        PlayerPrefs.SetString("Item3buyed", item3buyed);
        PlayerPrefs.SetInt("TotalScore", totalscore);

    }
    /// <summary>
    /// Marks the player dead and records the high score without changing any UI.
    /// </summary>
    void Restart()
    {
        dead = true;
        SubmitHighscore();
    }
    /// <summary>
    /// Brings the in-game pause button down to y 0.9.
    /// </summary>
    void ShowScore()
    {
        iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 0.9, "easeType", iTween.EaseType.easeOutBack));

    }

	/// <summary>
	/// Sends the restart message to whatever the player field holds when the Invoke fires.
	/// </summary>
	void SendPlayerRestart()
	{
		player.gameObject.SendMessage("RestartPlayer1");
	}

    /// <summary>
    /// End-of-run screen. The restart message is scheduled 0.7 s ahead, and the player field is
    /// refreshed right after, so the delayed send reaches the freshly found player.
    /// </summary>
    void ShowHighScore()
    {
        Debug.Log("Level fail >>>>>>>-----");
		Invoke ("SendPlayerRestart",0.7f);
		
		player = GameObject.FindWithTag("Player");
		
		
		Menu.SendMessage("RestartPlayer1");

        time = 3;
        
        
	  
        // Stops the run clock before CheckScore reads ttime, so the time bonus uses the final run
        // length.
        GoBackInGame();
        audio.clip = a1;
        audio.Play();
        SubmitHighscore();
        // Runs before the texts below are filled, so timebonus and the TotalScore line show this
        // run's updated values.
        CheckScore();
        // The score panels come in on staggered delays from 1.0 s to 2.1 s, with scmore last.
        iTween.MoveTo(scorebg.gameObject, iTween.Hash("y", 0.499, "delay", 1.0, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(tscore.gameObject, iTween.Hash("x", 0.5, "delay", 1.1, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(totscore.gameObject, iTween.Hash("y", 0.97, "delay", 1.4, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(hscore.gameObject, iTween.Hash("x", 0.5, "delay", 1.5, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(coinscore.gameObject,iTween.Hash("x",0.5f , "delay",1.2,"easeType",iTween.EaseType.easeOutExpo));
        iTween.MoveTo(runagain.gameObject, iTween.Hash("x", 0.28, "delay", 1.6, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(sShare.gameObject,iTween.Hash("x",0.28, "delay", 1.6, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(sHome.gameObject, iTween.Hash("x", 0.035, "delay", 1.9, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(scmore.gameObject, iTween.Hash("x", 0.52, "delay", 2.1, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(scorebbb.gameObject, iTween.Hash("y", 0.93, "delay", 1.4, "easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutBack));

        timebonus.guiText.text=timescore.ToString();
        timebonus.guiText.fontSize = Screen.height / 30;
        coinscore.guiText.text = coins.ToString();
        coinscore.guiText.fontSize = Screen.height / 30;
        hscore.guiText.text = PlayerPrefs.GetInt("Highscore", highscore).ToString();
        hscore.guiText.fontSize = Screen.height / 30;
        tscore.guiText.text = score.ToString();
        tscore.guiText.fontSize = Screen.height / 30;
        totscore.guiText.text = PlayerPrefs.GetInt("TotalScore", ScoreHandler.totalscore).ToString();
        totscore.guiText.fontSize = Screen.height / 30;

        // The 2.1 s delay matches the last panel's tween delay. Back hides the HUD again one
        // second in.
        Invoke("RequestToLoadAds", 2.1f);
        StartCoroutine("Back");
    }

    /// <summary>
    /// Shows the level-fail ad if an ads manager instance exists. ShowHighScore calls it by name
    /// after a delay.
    /// </summary>
    void RequestToLoadAds()
    {
        Debug.Log("ShowAds");
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        }
    }
    /// <summary>
    /// Sends every score-screen element off-screen to x 1.5 or 2.0, y 2.0, or x -0.5 for sHome,
    /// using iTween's default duration.
    /// </summary>
    void ScoreGoBack()
    {
        iTween.MoveTo(scorebbb.gameObject, iTween.Hash("y", 2.0, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(scorebg.gameObject, iTween.Hash("y", 2.0, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(tscore.gameObject, iTween.Hash("x", 2.0, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(totscore.gameObject, iTween.Hash("y", 2.0, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(hscore.gameObject, iTween.Hash("x", 2.0, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(coinscore.gameObject,iTween.Hash("x",2.0 , "easeType",iTween.EaseType.easeOutBack));
        iTween.MoveTo(runagain.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(sShare.gameObject,iTween.Hash("x",1.5, "easeType",iTween.EaseType.easeOutBack));
        iTween.MoveTo(sHome.gameObject, iTween.Hash("x", -0.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(scmore.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(totbox.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(coinbox.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(tscorebox.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(timebox.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
    }



    /// <summary>
    /// Resets the score for a new run, turns the per-frame HUD score back on and hides the
    /// high-score label.
    /// </summary>
    void RestartPlayer()
    {
        coins = PlayerPrefs.GetInt("Totalscore,totalscore");
        score = 0;
        SubmitHighscore();
        shownormalscore = true;
        showhighscore = false;

    }
    /// <summary>
    /// Overwrites both the static total and the stored TotalScore with sc. It replaces the total
    /// rather than adding to it.
    /// </summary>
    void TotalScoreCheck(int sc)
    {
        totalscore = sc;
        PlayerPrefs.SetInt("TotalScore", totalscore);
    }

    /// <summary>
    /// Hides the HUD, slides the save-me panel in over 0.1 s, arms SaveBack by clearing check1 and
    /// starts a once-a-second countdown from 3.
    /// </summary>
    void SaveMe()
    {
        
        DummyBackInGame();
        iTween.MoveTo(saveme.gameObject, iTween.Hash("y", 0.3, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveTo(saveMeTitle.gameObject, iTween.Hash("y", 0.62, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveTo(saveHeart.gameObject, iTween.Hash("y", 0.54, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveTo(timecount.gameObject, iTween.Hash("y", 0.53, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveTo(livescount.gameObject, iTween.Hash("y", 0.595, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));

        check1 = false;
        time = 3;
        InvokeRepeating("CheckTimer", 1.0f, 1.0f);
    }

    /// <summary>
    /// Runs at most once per SaveMe because of check1. The player and its children receive
    /// LivesCheck with livecheck: true when a life was spent, false when the countdown ran out.
    /// </summary>
    void SaveBack()
    {
        if(!check1)
        {
            check1 = true;
            DummyShowInGame();
            player = GameObject.FindWithTag("Player");
            player.gameObject.BroadcastMessage("LivesCheck", livecheck);
            iTween.MoveTo(saveme.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
            iTween.MoveTo(saveMeTitle.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
            iTween.MoveTo(saveHeart.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
            iTween.MoveTo(timecount.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
            iTween.MoveTo(livescount.gameObject, iTween.Hash("y", 1.5, "time", 0.1, "easeType", iTween.EaseType.easeOutSine));
        }

    }

    /// <summary>
    /// The number is shown before time is decremented. Starting from 3, the ticks show 3, 2, 1 and
    /// 0, and the fourth tick takes time to -1 and closes the prompt about 4 s after SaveMe.
    /// </summary>
    void CheckTimer()
    {
        timecount.guiText.text = time.ToString();
        timecount.guiText.fontSize = Screen.height / 10;
        
        
        if (--time <= -1 && livecheck == false)
        {
            CancelInvoke("CheckTimer");
            SubmitHighscore();
            SaveBack();
        }
    }

    /// <summary>
    /// The new lives count is written to PlayerPrefs at once, so it survives a scene reload.
    /// </summary>
    void AddLife()
    {
        lives++;
        livescount.guiText.text = lives.ToString();
        PlayerPrefs.SetInt("TotalLives", lives);
    }
    /// <summary>
    /// Stops the run clock without hiding the HUD; ttime keeps its value.
    /// </summary>
    void TimeOFF()
    {
        CancelInvoke("Timer");
    }


    /// <summary>
    /// One second after ShowHighScore starts it, this hides the HUD again, which overrides any show
    /// tween started during that second.
    /// </summary>
    IEnumerator Back()
    {
        yield return new WaitForSeconds(1.0f);
        DummyBackInGame();

    }
}
