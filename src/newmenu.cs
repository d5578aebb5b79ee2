/*
 * Runs the title and character-select menu of a Unity scene built from GUITexture buttons. Start
 * looks up every widget by name. On each click, Update tests the mouse position against each
 * button's screen rect and calls the matching slide-in or slide-out helper, and these helpers only
 * schedule iTween moves. Robot browsing keeps robonum (1 to 6) and item in step. fornextrobo and
 * forpreviousrobo show one of six player objects and switch the uplay button between the playing
 * and buy textures according to the stored ownership flags. Buying spends the static totscore
 * against playerprice, while real-money buttons go through GoogleIAB. The hope field decides which
 * screen the home and store buttons lead back to.
 */
using UnityEngine;
using System.Collections;

public class newmenu : MonoBehaviour {
	public Texture ushare;
	/// <summary>
	/// Prices indexed by item, where item is robonum minus one; for example robonum 3 gives item 2,
	/// which costs 50000. Entry 0 is the first robot and costs nothing.
	/// </summary>
	public static int[] playerprice = new int[] {0, 15000, 50000, 100000, 175000, 250000};
	/// <summary>
	/// Ownership flags, where 1 means owned. The first robot starts owned, and Start writes that to
	/// PlayerPrefs again on every load.
	/// </summary>
	public static int player1buyed = 1;
	public static int player2buyed = 0;
	public static int player3buyed = 0;
	public static int player4buyed = 0;
	public static int player5buyed = 0;
	public static int player6buyed = 0;
	public Texture pop1;
	public Texture pop2;
	public Texture pop3;
	GUITexture firstbg;
	GUITexture buy6;
	GUITexture closebtn;
	GUITexture menuTitle;

	/// <summary>
	/// Marks robots 2 to 6 as owned in memory and in PlayerPrefs in one step. Each assignment
	/// expression evaluates to 1, so the stored value and the static field always match.
	/// </summary>
	public static void BuyAllRobot ()
	{
		PlayerPrefs.SetInt ("player2buyed", player2buyed = 1);
		PlayerPrefs.SetInt ("player3buyed", player3buyed = 1);
		PlayerPrefs.SetInt ("player4buyed", player4buyed = 1);
		PlayerPrefs.SetInt ("player5buyed", player5buyed = 1);
		PlayerPrefs.SetInt ("player6buyed", player6buyed = 1);
	}

	/// <summary>
	/// Builds the menu. It caches every widget, both cameras and the camera pose, then slides the
	/// main buttons in, loads the saved score, and hooks up the billing events. The lookups must
	/// finish before MoveIn and InitStore run, because both use the cached fields.
	/// </summary>
	void  Start ()
	{
		// robonum is static, so without this reset it would keep the previous scene's selection
		// while only player1 is shown below.
		robonum = 1;
		firstbg = GUIUtils.FindAndFit ("firstbg");
		buy6 = GUIUtils.FindAndFit ("buy6");
		closebtn = GUIUtils.FindAndFit ("closebtn");
		uavailable = GUIUtils.FindAndFit ("UAvailable");
		uplus = GUIUtils.FindAndFit ("uplus");
		menuTitle = GUIUtils.FindAndFit ("menuTitle");
		uaamount = GameObject.Find ("uaamount").guiText;
		plus = GUIUtils.FindAndFit ("plus");
		freecashbtn = GUIUtils.FindAndFit ("freecashbtn");
		freecashbg = GameObject.Find ("freecashbg").guiTexture;
		// Stretches the free-cash backdrop to the whole screen in pixels, so FreeCashIn only has
		// to slide it along x.
		freecashbg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		freelike = GUIUtils.FindAndFit ("freelike");
		freeshare = GUIUtils.FindAndFit ("freeshare");
		freedownload = GUIUtils.FindAndFit ("freedownload");
		buycashbtn = GUIUtils.FindAndFit ("buycashbtn");
		freehome = GUIUtils.FindAndFit ("freehome");
		buycashbg = GUIUtils.FindAndFit ("buycashbg");
		noAds = GUIUtils.FindAndFit ("noAds");
		buycash1 = GUIUtils.FindAndFit ("buycash1");
		unlockChars = GUIUtils.FindAndFit ("unlockChars");
		buycash2 = GUIUtils.FindAndFit ("buycash2");
		buycash5 = GUIUtils.FindAndFit ("buycash5");
		buyhome = GUIUtils.FindAndFit ("buyhome");
		
		settingsbg = GUIUtils.FindAndFit ("settingsbg");
		soundoff = GUIUtils.FindAndFit ("off");
		fb = GUIUtils.FindAndFit ("fb");
		settWhatsApp = GUIUtils.FindAndFit ("settWhatsApp");
		smore = GUIUtils.FindAndFit ("smore");
		close = GUIUtils.FindAndFit ("close");
		
		scorehandler = GameObject.Find ("ScoreHandler");
		startingbase = GameObject.Find ("Startingbase");
		cameramain = GameObject.Find ("Main Camera");
		camera1 = GameObject.Find ("Camera");
		// Saves the menu camera's starting rotation so the restart coroutines can put it back
		// before replaying its animation.
		cameramainpos = cameramain.transform.position;
		camera1rot = camera1.transform.rotation;
		cameramaintrans = cameramain.transform;

		player1.gameObject.active = true;
		player2.gameObject.active = false;
		player3.gameObject.active = false;
		
		PLAY = GUIUtils.FindAndFit ("PLAY");
		more = GUIUtils.FindAndFit ("more games");
		SETTINGS = GUIUtils.FindAndFit ("settings");
		
		available = GUIUtils.FindAndFit ("AVAILABLE");
		availableamount= GameObject.Find ("availableamount").guiText;
		
		bottom = GUIUtils.FindAndFit ("bottom");
		
		name1 = GUIUtils.FindAndFit ("1c");
		nbar = GUIUtils.FindAndFit ("nbar");
		C1 = GUIUtils.FindAndFit ("C1");
		C2 = GUIUtils.FindAndFit ("C2");
		C3 = GUIUtils.FindAndFit ("C3");
		C4 = GUIUtils.FindAndFit ("C4");
		C5 = GUIUtils.FindAndFit ("C5");
		C6 = GUIUtils.FindAndFit ("C6");
		nnext = GUIUtils.FindAndFit ("nnext");
		nprev = GUIUtils.FindAndFit ("nprev");
		
		upgrade1 = GUIUtils.FindAndFit ("upgrade1");
		upgrade2 = GUIUtils.FindAndFit ("upgrade2");
		upgrade3 = GUIUtils.FindAndFit ("upgrade3");
		uplay = GUIUtils.FindAndFit ("uplay");

		// hope is still 0 here, so MoveIn brings in the title, PLAY, SETTINGS and more-games
		// buttons and starts the audio swap.
		MoveIn();
		
		print ("Scorehandler" + PlayerPrefs.GetInt ("TotalScore", ScoreHandler.totalscore));

		// The second argument is used only when no TotalScore key has been saved yet.
		totscore = PlayerPrefs.GetInt ("TotalScore", ScoreHandler.totalscore);
		availableamount.guiText.text = totscore.ToString ();
		PlayerPrefs.SetInt ("player1buyed", player1buyed = 1);
		
		// Runs last because checkLocks reads the purchase buttons cached above.
		InitStore ();
	}

	/// <summary>
	/// Runs every frame. It eases the camera zoom and refreshes the balance text, then handles at
	/// most one click frame. Several buttons can react to the same click if their rects overlap.
	/// </summary>
	void Update ()
	{
		// Moves 5% of the remaining gap each frame. Going from 60 toward 28, the first frame gives
		// 60 + (28 − 60) × 0.05 = 58.4, and later steps shrink. Because the step is per frame and
		// not per second, the speed depends on the frame rate.
		camera1.GetComponent<Camera> ().fieldOfView = Mathf.Lerp (camera1.GetComponent<Camera> ().fieldOfView, currentFieldOfView, 0.05f);	
		if (Input.GetMouseButtonDown (0)) {
			
		}
		// The text is rewritten every frame, so any change to the static totscore shows up on the
		// next frame without further calls.
		availableamount.guiText.text = totscore.ToString ();
		// Scales the font to the screen height. For example, 1080 / 35 = 30.86, which truncates to
		// size 30.
		availableamount.guiText.fontSize = (int)(Screen.height / 35f);	
	
		// While destroyed is true, every button is ignored, but the zoom and the balance text keep
		// updating.
		if (destroyed == false) 
		{
			if (Input.GetMouseButtonDown(0)) {
				if (smore.GetScreenRect().Contains(Input.mousePosition)) {                    	   
					if (OBMENOAdsManager.Instance)
						OBMENOAdsManager.Instance.ShowMoreGames();

					PlayAudio();
				}
			
				if (more.GetScreenRect().Contains(Input.mousePosition)) {
					if (OBMENOAdsManager.Instance)
						OBMENOAdsManager.Instance.ShowMoreGames();

					PlayAudio();
				}

			}
			if (Input.GetMouseButtonDown(0)) {
				if (plus.GetScreenRect().Contains(Input.mousePosition)) {
					print ("Store Clicked");	
					// With hope 0 the store opens over the main menu. With hope 1 the
					// character-select screen is open, so its buttons are cleared first.
					if (hope == 0) {
						MoveBack ();
						BuyCashIn();
					}
					if (hope == 1) {
						iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",1.5f,"delay",.6f,"easeType","easeInOutQuad"));
						iTween.MoveTo(buycashbtn.gameObject, iTween.Hash("y",1.5f,"delay",.6f,"easeType","easeInOutQuad"));
						UpgradeFadeOut ();
						BuyCashIn ();
					}
				}
				// A button that checkLocks has deactivated still has a screen rect, so the
				// activeInHierarchy test stops a hidden product from being bought again.
				if (buycash1.GetScreenRect ().Contains (Input.mousePosition)) {
					if (buycash1.gameObject.activeInHierarchy) {
						GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus[0]);	
					}
				}
				if (buycash2.GetScreenRect ().Contains (Input.mousePosition)) {
					if (buycash2.gameObject.activeInHierarchy) {
						GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus[1]);
					}
				}
				// Swaps the paid store panel for the free-cash panel.
				if (freecashbtn.GetScreenRect().Contains(Input.mousePosition)) {
					BuyCashBack();
					FreeCashIn();
				}
				if (freehome.GetScreenRect().Contains(Input.mousePosition)) {
					if (hope == 0) {
						FreeCashBack();
						MoveIn();
					}
					if (hope == 1) {
						FreeCashBack();
						UpgradeFadeIn();
					}
				}
				if (uplus.GetScreenRect().Contains(Input.mousePosition)) {
					if (hope == 0) {
						MoveBack ();
						BuyCashIn();
						FreeCashBack();
					}
					if (hope == 1) {
						iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",1.5f,"delay",.6f,"easeType","easeInOutQuad"));
						iTween.MoveTo(buycashbtn.gameObject, iTween.Hash("y",1.5f,"delay",.6f,"easeType","easeInOutQuad"));
						UpgradeFadeOut ();
						BuyCashIn ();
						FreeCashBack();
					}
				}
				if (buyhome.GetScreenRect().Contains(Input.mousePosition)) {
					if (hope == 0) {
						BuyCashBack();
						MoveIn();
					}
					if (hope == 1) {
						BuyCashBack();
						UpgradeFadeIn();
					}
				}
				if (nnext.GetScreenRect().Contains(Input.mousePosition))
					if (robonum < 6) {
						robonum ++;
						// The short delay lets the click sound begin before the model swap. The
						// handler reads robonum after it has been incremented, so it sees values 2
						// to 6.
						Invoke("fornextrobo", 0.1f);
						print("next");
					}

				// Going back from 2 to 6 lands on 1 to 5, which is exactly the range
				// forpreviousrobo handles.
				if (nprev.GetScreenRect().Contains(Input.mousePosition))
					if (robonum > 1) {
						robonum --;
						Invoke("forpreviousrobo", 0.2f);
						print("preview");
						
					}

				if (C1.GetScreenRect().Contains(Input.mousePosition)) {    	   
				}
				if (C2.GetScreenRect().Contains(Input.mousePosition)) {    	   
				}
				if (C3.GetScreenRect().Contains(Input.mousePosition)) {    	   
				}	
		
			if (C4.GetScreenRect().Contains(Input.mousePosition)) {    	   
			}
			if (C5.GetScreenRect().Contains(Input.mousePosition)) {    	   
			}
			if (C6.GetScreenRect().Contains(Input.mousePosition)) {    	   
			}	
				
				// Hides the pop-up first, then asks ScoreHandler to show the high score and then
				// to restart, in that order.
				if (closebtn.GetScreenRect().Contains(Input.mousePosition)) {
					print("Popup Back &CLOSE");
					PopUpBack ();
					
					scorehandler.gameObject.SendMessage ("ShowHighScore");
					scorehandler.gameObject.SendMessage ("Restart");
				}					
				// Sets hope to 1 so the store and home buttons later return to character select
				// instead of the main menu. It also narrows the camera zoom target to 28.
				if (PLAY.GetScreenRect().Contains(Input.mousePosition)) {
					print ("InGame Play");
					hope = 1;
					PlayAudio();
					MoveBack();
					iTween.MoveTo(available.gameObject, iTween.Hash("x",0.52f, "delay", 1.3f,"easeType", "easeInOutElastic"));
					iTween.MoveTo(plus.gameObject, iTween.Hash("y",0.925f, "delay", 1.3f,"easeType", "easeInOutElastic"));
					iTween.MoveTo(availableamount.gameObject, iTween.Hash("x",0.75f, "delay", 1.3f,"easeType", "easeInOutElastic"));
					UpgradeFadeIn();
					currentFieldOfView = 28.0f;
					print ("play");
				}
				if (SETTINGS.GetScreenRect().Contains(Input.mousePosition)) {
					print("Settings");
					PlayAudio();
					
					MoveBack();
					SettingsIn();
				}
				// Starts a run only when the button shows the playing texture. It hands control to
				// the follow camera, finds the player by its tag, and tells the audio object and
				// ScoreHandler that play has begun.
				if (uplay.GetScreenRect().Contains(Input.mousePosition)) {
					if (uplay.guiTexture.texture == playing) {
						print ("uplay TRUE");
						currentFieldOfView = 60f;					
					iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",1.5f,"easeType","easeInOutQuad"));
						iTween.MoveTo(buycashbtn.gameObject, iTween.Hash("y",1.5f,"easeType","easeInOutQuad"));
						PlayAudio();

						UpgradeFadeOut();
						cameramain.camera.enabled = true;
						camera1.camera.enabled = false;
						cameramain.GetComponent<SmoothFollow>().enabled = true;
						player = GameObject.FindWithTag ("Player");
						StartCoroutine("WhilePlayerMoving");
						GameObject.Find ("GamePlayAudio").SendMessage ("TunnelAudio");
						scorehandler.gameObject.SendMessage("ShowInGame");
					}
				}
				// The share texture path marks robot 2 as owned straight away. The button only
				// turns back to playing after the five-second wait in ShareChange.
				if (uplay.GetScreenRect().Contains(Input.mousePosition)) {
					if (uplay.guiTexture.texture == ushare) {
						print ("Uplay True SHARE");	
						
						PlayAudio();

						if (item == 1) {
							PlayerPrefs.SetInt ("player2buyed", (player2buyed = 1));
							StartCoroutine ("ShareChange");
						}
					}
				}
				// This check comes after the playing check, so a purchase that sets the playing
				// texture below does not also start a run on the same click.
				if (uplay.GetScreenRect().Contains(Input.mousePosition)) {
					if (uplay.guiTexture.texture == buy) {
						print ("uplay BUY");
						PlayAudio();
						
						// Affordability is read from the stored TotalScore, but the price is taken
						// from the in-memory totscore. For example, buying item 2 with 60000
						// stored and in memory leaves totscore at 10000.
						if (PlayerPrefs.GetInt ("TotalScore") >= playerprice [item]) {
							if (item == 1)
							{ 
								PlayerPrefs.SetInt ("player2buyed", (player2buyed = 1));
								totscore -= playerprice [item];
							}

							if (item == 2)
							{
								PlayerPrefs.SetInt ("player3buyed", (player3buyed = 1));
								totscore -= playerprice [item];
							}

							if (item == 3)
							{
								PlayerPrefs.SetInt ("player4buyed", (player4buyed = 1));
								totscore -= playerprice [item];
							}

							if (item == 4) 
							{
								PlayerPrefs.SetInt ("player5buyed", (player5buyed = 1));
								totscore -= playerprice [item];
							}

							if (item == 5)
							{
								PlayerPrefs.SetInt ("player6buyed", (player6buyed = 1));
								totscore -= playerprice [item];
								Debug.Log (totscore);
							}
							// The button switches to playing even for item 0, which costs 0 and
							// changes no flag. The new balance is then broadcast to ScoreHandler
							// and its children.
							uplay.guiTexture.texture = playing;
							scorehandler.gameObject.BroadcastMessage ("TotalScoreCheck", totscore);
						}
					}
				}
				if (soundoff.GetScreenRect().Contains(Input.mousePosition)) {
					print ("sett sound");
					PlayAudio();
					// While muted, the listener volume is 0 and the button shows the "on" texture.
					muted = !muted;
					if (muted == true)
					{
						AudioListener.volume = 0f;
						soundoff.guiTexture.texture = on;
					}
					if (muted == false)
					{
						AudioListener.volume = 1f;
						soundoff.guiTexture.texture = off;
					}
				}				
				if (fb.GetScreenRect().Contains(Input.mousePosition)) {
					print ("setting fb");
					PlayAudio();
				}
				if (settWhatsApp.GetScreenRect().Contains(Input.mousePosition)) {
					print ("sett WhatsApp");
				}
				if (close.GetScreenRect().Contains(Input.mousePosition)) {
					print ("setting Back");
					PlayAudio();
					SettingsBack();
		
					MoveIn();
				}	
	
			}
		}
	}

	

	/// <summary>
	/// Shows the robot selected after nnext has moved forward, so robonum is 2 to 6 and item
	/// becomes robonum − 1. Each branch plays the selection sound, keeps only one player object
	/// active, crossfades it to the "fa" animation, messages holder, and picks the uplay texture.
	/// </summary>
	void fornextrobo ()
	{
		if (robonum == 2) {
			print ("next Robo C2"); 
			item = 1;
			name1.guiTexture.texture = t2;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (true);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player2.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			// The in-memory flag serves as the default only when nothing has been stored under
			// this key.
			if (PlayerPrefs.GetInt ("player2buyed", player2buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		if (robonum == 3) {
			print ("next Robo C3");
			item = 2;
			name1.guiTexture.texture = t3;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (true);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player3.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player3buyed", player3buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		
		if (robonum == 4) {
			print ("next Robo C4");
			item = 3;
			name1.guiTexture.texture = t4;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (true);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player4.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player4buyed", player4buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		
		
		if (robonum == 5) {
			print ("next Robo C5");
			item = 4;
			name1.guiTexture.texture = t5;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (true);
			player6.gameObject.SetActive (false);
			player5.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player5buyed", player5buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		if (robonum == 6) {
			print ("next Robo C6");
			item = 5;
			name1.guiTexture.texture = tt6;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (true);
			player6.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player6buyed", player6buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
	}
	
	/// <summary>
	/// Mirrors fornextrobo for robonum 1 to 5. In the robonum 1 branch the sound plays before item
	/// is set, but both are done before any later use.
	/// </summary>
	void forpreviousrobo ()
	{
		if (robonum == 1) {
			print ("preview Robo C1");
			CharacterSelection ();
			item = 0;
			name1.guiTexture.texture = tt1;
			player1.gameObject.SetActive (true);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player1.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player1buyed", player1buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		if (robonum == 2) {
			print ("preview Robo C2");
			item = 1;
			name1.guiTexture.texture = t2;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (true);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player2.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player2buyed", player2buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		if (robonum == 3) {
			print ("preview Robo C3");
			item = 2;
			name1.guiTexture.texture = t3;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (true);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player3.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player3buyed", player3buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		
		if (robonum == 4) {
			print ("preview Robo C4");
			item = 3;
			name1.guiTexture.texture = t4;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (true);
			player5.gameObject.SetActive (false);
			player6.gameObject.SetActive (false);
			player4.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player4buyed", player4buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}
		if (robonum == 5) {
			print ("preview Robo C5");
			item = 4;
			name1.guiTexture.texture = t5;
			CharacterSelection ();
			player1.gameObject.SetActive (false);
			player2.gameObject.SetActive (false);
			player3.gameObject.SetActive (false);
			player4.gameObject.SetActive (false);
			player5.gameObject.SetActive (true);
			player6.gameObject.SetActive (false);
			player5.animation.CrossFade ("fa");
			holder.gameObject.SendMessage ("PlayerCheck");

			if (PlayerPrefs.GetInt ("player5buyed", player5buyed) == 1) {
				uplay.guiTexture.texture = playing;
			} else {
				uplay.guiTexture.texture = buy;
			}

		}

		
	}

	/// <summary>
	/// Only acts when hope is 0. The staggered delays of 1.0, 1.2, 1.4 and 1.6 seconds make the
	/// title and the three buttons arrive one after another.
	/// </summary>
	void MoveIn ()
	{
		if (hope == 0) {
			iTween.MoveTo(menuTitle.gameObject, iTween.Hash("x", 0f,"y", .71f, "delay", 1f,"easeType", "easeOutExpo"));
			iTween.MoveTo(PLAY.gameObject, iTween.Hash("x", 0.3f,"y",.2f, "delay", 1.2f, "easeType", "easeOutExpo"));
			iTween.MoveTo(SETTINGS.gameObject, iTween.Hash("x",0.3f,"y", .11f, "delay", 1.4f,"easeType", "easeOutExpo"));
			iTween.MoveTo(more.gameObject, iTween.Hash("x",0.3f,"y", .024f, "delay", 1.6f,"easeType", "easeOutExpo"));
			StartCoroutine("ChangeAudio");
		}
	}

	/// <summary>
	/// Moves the settings panel and its controls off-screen: up, or to x −1 and x 15. GUITexture
	/// positions are in viewport units, so anything outside 0 to 1 is hidden.
	/// </summary>
	void  SettingsBack ()
	{
		iTween.MoveTo(close.gameObject, iTween.Hash("y",1.5f,"easeType", "easeInOutCubic"));
		iTween.MoveTo(settingsbg.gameObject, iTween.Hash("y",1f,"easeType", "easeInOutCubic"));
		iTween.MoveTo(soundoff.gameObject, iTween.Hash("x",-1f,"delay", .2f,"easeType", "easeInOutCubic"));
		iTween.MoveTo(smore.gameObject, iTween.Hash("x",15f,"delay", .2f,"easeType", "easeInOutCubic"));
	}
	
	/// <summary>
	/// Brings the settings panel to y 0.3 and its controls into view. The close button waits 0.4
	/// seconds so it lands after the backdrop.
	/// </summary>
	void  SettingsIn ()
	{		
		iTween.MoveTo(close.gameObject, iTween.Hash("y",.9f,"delay", .4f,"easeType", "easeInOutCubic"));		
		iTween.MoveTo(settingsbg.gameObject, iTween.Hash("y",0.3f,"easeType", "easeInOutCubic"));
		iTween.MoveTo(soundoff.gameObject, iTween.Hash("x",0.05f,"delay", .2f,"easeType", "easeInOutCubic"));
		iTween.MoveTo(smore.gameObject, iTween.Hash("x",0.53f,"delay", .2f,"easeType", "easeInOutCubic"));
	}
	
	/// <summary>
	/// Clears the main menu. The balance widgets leave fastest, and PLAY, SETTINGS and more drop
	/// below the screen in reverse order, more first at a delay of 0.1.
	/// </summary>
	void  MoveBack ()
	{
		iTween.MoveTo(available.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType", "easeInBack"));
		iTween.MoveTo(plus.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType", "easeInBack"));
		iTween.MoveTo(availableamount.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType", "easeInBack"));
		

		// StartCoroutine runs ChangeAudio until its first yield, so the volume drops to 0.5 at
		// once. This also quietens a click sound just started by PlayAudio at 0.8.
		StartCoroutine("ChangeAudio");
		iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",1.5f,"delay", .1f,"easeType", "easeInOutQuad"));
		iTween.MoveTo(buycashbtn.gameObject, iTween.Hash("y",1.5f,"delay", .1f,"easeType", "easeInOutQuad"));		
		iTween.MoveTo(menuTitle.gameObject, iTween.Hash("x", .18f,"y", 1.75f,"easeType", "easeOutExpo"));
		iTween.MoveTo(PLAY.gameObject, iTween.Hash("y", -.1f,"delay", 0.3f, "time", .8f,"easeType", "easeOutExpo"));
		iTween.MoveTo(SETTINGS.gameObject, iTween.Hash("y", -.1f,"delay", 0.2f, "time", .8f,"easeType", "easeOutExpo"));
		iTween.MoveTo(more.gameObject, iTween.Hash("y", -.1f,"delay", 0.1f, "time", .8f,"easeType", "easeOutExpo"));	
	}
	
	/// <summary>
	/// Brings in the character-select widgets after a one-second delay. It also reloads totscore
	/// from the stored TotalScore, which replaces any in-memory balance that was not saved.
	/// </summary>
	void  UpgradeFadeIn ()
	{
		iTween.MoveTo(bottom.gameObject, iTween.Hash("y",0f,"delay",1f,"easeType","easeInBounce"));
		iTween.MoveTo(name1.gameObject, iTween.Hash("y", -0.01f,"delay",1.3f,"easeType","easeOutExpo"));
		iTween.MoveTo(nnext.gameObject, iTween.Hash("x",0.82f,"delay",1f,"easeType","easeOutExpo"));
		iTween.MoveTo(nprev.gameObject, iTween.Hash("x",0.1f,"delay",1f,"easeType","easeOutExpo"));
		iTween.MoveTo(nbar.gameObject, iTween.Hash("x",0,"delay",1f,"easeType","easeInBounce"));
		iTween.MoveTo(C1.gameObject, iTween.Hash("x",0.02f,"delay",1f,"easeType","easeInBounce"));
		iTween.MoveTo(C2.gameObject, iTween.Hash("x",0.18f,"delay",1.1f,"easeType","easeInBounce"));
		iTween.MoveTo(C3.gameObject, iTween.Hash("x",0.34f,"delay",1.2f,"easeType","easeInBounce"));
		iTween.MoveTo(C4.gameObject, iTween.Hash("x",0.5f,"delay",1f,"easeType","easeInBounce"));
		iTween.MoveTo(C5.gameObject, iTween.Hash("x",0.67f,"delay",1.1f,"easeType","easeInBounce"));
		iTween.MoveTo(C6.gameObject, iTween.Hash("x",0.83f,"delay",1.2f,"easeType","easeInBounce"));
		iTween.MoveTo(uplay.gameObject, iTween.Hash("y",0.13f,"delay",1f,"easeType","easeOutExpo"));	
		iTween.MoveTo(available.gameObject, iTween.Hash("x",0.53f,"y",0.9f,"delay",1.3f,"easeType","easeOutExpo"));
		iTween.MoveTo(plus.gameObject, iTween.Hash("y",0.925f,"delay",1.3f,"easeType","easeOutExpo"));
		iTween.MoveTo(availableamount.gameObject, iTween.Hash("y",0.955f,"delay",1.3f,"easeType","easeOutExpo"));
		print ("Scorehandler" + PlayerPrefs.GetInt ("TotalScore", ScoreHandler.totalscore));
		totscore = PlayerPrefs.GetInt ("TotalScore", ScoreHandler.totalscore);
		currentFieldOfView = 28.0f;
		availableamount.guiText.text = totscore.ToString ();
	}
	
	/// <summary>
	/// Sends every character-select widget off-screen at once, using only short delays, so it can
	/// run in the same frame as BuyCashIn or a run start.
	/// </summary>
	void  UpgradeFadeOut ()
	{
		iTween.MoveTo(bottom.gameObject, iTween.Hash("y",-1.5f,"easeType","linear"));
		iTween.MoveTo(name1.gameObject, iTween.Hash("y",-0.4f,"delay",.01f,"easeType","easeOutExpo"));
		iTween.MoveTo(nnext.gameObject, iTween.Hash("x",1f,"easeType","easeOutExpo"));
		iTween.MoveTo(nprev.gameObject, iTween.Hash("x",-.05f,"easeType","easeOutExpo"));
		iTween.MoveTo(nbar.gameObject, iTween.Hash("x",1.5f,"delay",.1f,"easeType","linear"));
		iTween.MoveTo(C1.gameObject, iTween.Hash("x",-1.5f,"delay",.1f,"easeType","linear"));
		iTween.MoveTo(C2.gameObject, iTween.Hash("x",-1.5f,"delay",.2f,"easeType","linear"));
		iTween.MoveTo(C3.gameObject, iTween.Hash("x",-1.5f,"delay",.3f,"easeType","linear"));
		iTween.MoveTo(C4.gameObject, iTween.Hash("x",-1.5f,"delay",.1f,"easeType","linear"));
		iTween.MoveTo(C5.gameObject, iTween.Hash("x",-1.5f,"delay",.2f,"easeType","linear"));
		iTween.MoveTo(C6.gameObject, iTween.Hash("x",-1.5f,"delay",.3f,"easeType","linear"));
		iTween.MoveTo(uplay.gameObject, iTween.Hash("y",-0.5f,"delay",.05f,"easeType","easeOutExpo"));	
		iTween.MoveTo(available.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutExpo"));
		iTween.MoveTo(plus.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutExpo"));
		iTween.MoveTo(availableamount.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutExpo"));
	}


	/// <summary>
	/// Hides the particles, waits one second while the follow camera settles, then tells the tagged
	/// player to move and activates holder. It needs the player field set by the uplay handler
	/// first.
	/// </summary>
	IEnumerator WhilePlayerMoving ()
	{
		particles.gameObject.active = false;
		yield return new WaitForSeconds(1f);
		player.gameObject.SendMessage ("PlayerMove");
		holder.gameObject.active = true;
	}
	
	/// <summary>
	/// Shows the menu camera again, restores its saved rotation and plays its animation. After two
	/// seconds it hands back to the follow camera and activates t6, and one second later it
	/// restarts the player.
	/// </summary>
	IEnumerator RestartPlayer ()
	{
		cameramain.GetComponent<SmoothFollow>().enabled = false;
		startingbase.gameObject.active = true;
		camera1.camera.enabled = true;
		cameramain.camera.enabled = false;
		camera1.transform.rotation = camera1rot;
		camera1.animation.Play ();
		yield return new WaitForSeconds(2f);
		camera1.camera.enabled = false;
		cameramain.camera.enabled = true;
		cameramain.GetComponent<SmoothFollow>().enabled = true;
		t6.gameObject.SetActive (true);
		yield return new WaitForSeconds(1f);
		player.gameObject.SendMessage ("PlayerMove");
	}
	
	/// <summary>
	/// Like RestartPlayer, but it also reactivates the particles and waits a second before the
	/// camera animation. It leaves the menu camera enabled and sends no PlayerMove.
	/// </summary>
	IEnumerator RestartPlayer1 ()
	{
		cameramain.GetComponent<SmoothFollow>().enabled = false;
		startingbase.gameObject.active = true;
		particles.gameObject.active = true;
		camera1.camera.enabled = true;
		cameramain.camera.enabled = false;
		camera1.transform.LookAt (Vector3.right);
		camera1.transform.rotation = camera1rot;
		yield return new WaitForSeconds(1f);
		camera1.animation.Play ();
		yield return new WaitForSeconds(2f);
		t6.gameObject.SetActive (true);
		yield return new WaitForSeconds(1f);
	}
	
	/// <summary>
	/// Copies the main balance text into the free-cash header so both panels show the same figure.
	/// The rest slide in with staggered delays of 1.5 to 1.8 seconds.
	/// </summary>
	void  FreeCashIn ()
	{
		uaamount.guiText.text = availableamount.text;
		uaamount.guiText.fontSize = (int) (Screen.height / 35f);	
		iTween.MoveTo(uavailable.gameObject, iTween.Hash("y",0.91f,"delay",1.3f,"easeType","easeInBack"));
		iTween.MoveTo(uplus.gameObject, iTween.Hash("y",0.93f,"delay",1.3f,"easeType","easeInBack"));
		iTween.MoveTo(uaamount.gameObject, iTween.Hash("y",0.965f,"delay",1.3f,"easeType","easeInBack"));
		
		iTween.MoveTo(freecashbg.gameObject, iTween.Hash("x",0,"delay",1f,"easeType","easeOutSine"));
		iTween.MoveTo(freelike.gameObject, iTween.Hash("y",0.665f,"delay",1.5f,"easeType","easeOutSine"));
		iTween.MoveTo(freeshare.gameObject, iTween.Hash("y",0.41f,"delay",1.6f,"easeType","easeOutSine"));
		iTween.MoveTo(freedownload.gameObject, iTween.Hash("y",0.15f,"delay",1.7f,"easeType","easeOutSine"));
		iTween.MoveTo(freehome.gameObject, iTween.Hash("y",0.05f,"delay",1.8f,"easeType","easeOutSine"));
	}

	/// <summary>
	/// Also lifts buycashbtn away, so leaving the free panel never leaves the store toggle on
	/// screen.
	/// </summary>
	void  FreeCashBack ()
	{
		iTween.MoveTo(buycashbtn.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType","easeInOutQuad"));
		iTween.MoveTo(uavailable.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType","easeInBack"));
		iTween.MoveTo(uplus.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType","easeInBack"));
		iTween.MoveTo(uaamount.gameObject, iTween.Hash("y",1.5f,"time",.1f,"easeType","easeInBack"));
		
		iTween.MoveTo(freecashbg.gameObject, iTween.Hash("x",-1.5f,"easeType","easeOutSine"));
		iTween.MoveTo(freelike.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutSine"));
		iTween.MoveTo(freeshare.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutSine"));
		iTween.MoveTo(freedownload.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutSine"));
		iTween.MoveTo(freehome.gameObject, iTween.Hash("y",1.5f,"easeType","easeOutSine"));
	}
	
	/// <summary>
	/// Brings in the store. freecashbtn waits 0.9 seconds so it arrives after the panel, which lets
	/// the player switch to the free offers.
	/// </summary>
	void  BuyCashIn ()
	{
		iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",0.91f,"delay",.9f,"easeType","easeInOutQuad"));
		iTween.MoveTo(buycashbg.gameObject, iTween.Hash("y",0.23f,"time",.5f,"delay",.3f,"easeType","easeOutSine"));
		iTween.MoveTo(noAds.gameObject, iTween.Hash("x",0.3f,"time",.4f,"delay",.443f,"easeType","easeOutSine"));
		iTween.MoveTo(unlockChars.gameObject, iTween.Hash("x",0.3f,"time",.4f,"delay",.4f,"easeType","easeOutSine"));
		iTween.MoveTo(buycash1.gameObject, iTween.Hash("x",0.3f,"time",.4f,"delay",.5f,"easeType","easeOutSine"));
		iTween.MoveTo(buycash2.gameObject, iTween.Hash("x",0.3f,"time",.4f,"delay",.5f,"easeType","easeOutSine"));
		iTween.MoveTo(buyhome.gameObject, iTween.Hash("y",0.9f,"time",.5f,"delay",.3f,"easeType","easeOutSine"));
	}
	
	/// <summary>
	/// Undoes BuyCashIn, moving each product button back to its own resting x and y off-screen.
	/// </summary>
	void  BuyCashBack ()
	{
		iTween.MoveTo(freecashbtn.gameObject, iTween.Hash("y",1.5f,"delay",.5f,"easeType","easeInOutQuad"));
		iTween.MoveTo(buycashbg.gameObject, iTween.Hash("y",2f,"time",.5f,"delay",.5f,"easeType","easeInOutQuad"));
		iTween.MoveTo(noAds.gameObject, iTween.Hash("x",-.5f,"y",0.57f,"time",.4f,"delay",.3f,"easeType","easeInOutQuad"));
		iTween.MoveTo(unlockChars.gameObject, iTween.Hash("x",-.5f,"y",0.33f,"time",.4f,"delay",.3f,"easeType","easeInOutQuad"));
		iTween.MoveTo(buycash1.gameObject, iTween.Hash("x",1f,"y",0.5f,"time",.4f,"delay",.3f,"easeType","easeInOutQuad"));
		iTween.MoveTo(buycash2.gameObject, iTween.Hash("x",1f,"y",0.26f,"time",.4f,"delay",.3f,"easeType","easeInOutQuad"));
		iTween.MoveTo(buyhome.gameObject, iTween.Hash("y",1f,"time",.4f,"delay",.01f,"easeType","easeInOutQuad"));
	}
	


	/// <summary>
	/// Plays the click clip t1 at volume 0.8 on this object's AudioSource, replacing whatever clip
	/// was playing.
	/// </summary>
	void  PlayAudio ()
	{
		audio.volume = 0.8f;
		audio.clip = t1;
		audio.Play ();
	}
	
	#region IAP
	/// <summary>
	/// Registers the billing handlers and refreshes which purchase buttons are shown.
	/// </summary>
	void InitStore ()
	{
		// Adds the handlers each time InitStore runs, and checkLocks then hides products that are
		// already bought.
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		checkLocks ();
	}

	/// <summary>
	/// Hides each paid button whose PlayerPrefs string under its gameEnum key is exactly "true". A
	/// missing key reads as an empty string, so the button stays visible.
	/// </summary>
	void checkLocks(){
		if(PlayerPrefs.GetString(gameEnum.buy40)=="true" && noAds.gameObject.activeInHierarchy){
			noAds.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.buy80)=="true" && buycash1.gameObject.activeInHierarchy){
			buycash1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.buy300)=="true" && unlockChars.gameObject.activeInHierarchy){
			unlockChars.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.buy650)=="true" && buycash2.gameObject.activeInHierarchy){
			buycash2.gameObject.SetActive(false);
		}
	}



	/// <summary>
	/// Clears onTimeclick after a failed purchase.
	/// </summary>
	void purchaseFailedEvent (string error,int errorcode)
	{
		onTimeclick = false;
		string[] skusv = new string[5]{
						"com.calvivia.gravitytransformer.40kcash",
						"com.calvivia.gravitytransformer.80kcash", 
						"com.calvivia.gravitytransformer.300kcash",
						"com.calvivia.gravitytransformer.650kcash",
						"com.calvivia.gravitytransformer.noads"};
	}

	
	void queryInventoryFailedEvent (string error)
	{
		
	}
	
	#endregion
	
	/// <summary>
	/// Plays the robot-change sound at 0.6. It shares the AudioSource with PlayAudio and
	/// ChangeAudio, so the last call wins.
	/// </summary>
	void  CharacterSelection ()
	{
		audio.volume = 0.6f;
		audio.clip = selectionsound;
		audio.Play ();
	}
	
     /// <summary>
     /// Lowers the volume immediately, then after two seconds swaps in the changeaudio clip and
     /// plays it at that volume. MoveIn and MoveBack both start this coroutine.
     /// </summary>
     IEnumerator ChangeAudio ()
	{
		audio.volume = 0.5f;
		yield return new WaitForSeconds (2f);
		audio.clip = changeaudio;
		audio.Play ();
	}

	/// <summary>
	/// Shows a pop-up with one of three backgrounds and sends "Back" to ScoreHandler. PopUpBack
	/// undoes the slide.
	/// </summary>
	void  ShowPopUp ()
	{
		// The integer overload of Random.Range excludes the upper bound, so rand is 0, 1 or 2 and
		// exactly one branch runs.
		int rand = Random.Range (0, 3);
		if (rand == 0) {
			firstbg.guiTexture.texture = pop1;
		}
		if (rand == 1) {
			firstbg.guiTexture.texture = pop2;
		}
		if (rand == 2) {
			firstbg.guiTexture.texture = pop3;
		}

		iTween.MoveTo(firstbg.gameObject,iTween.Hash("y",0.24f,"time",0.1f,"easeType","easeOutSine"));
		iTween.MoveTo(buy6.gameObject,iTween.Hash("y",0.25f,"time",0.1f,"easeType","easeOutSine"));
		iTween.MoveTo(closebtn.gameObject,iTween.Hash("y",0.55f,"time",0.1f,"easeType","easeOutSine"));
		scorehandler.gameObject.SendMessage ("Back");
	}

	void  PopUpBack ()
	{
		iTween.MoveTo(firstbg.gameObject,iTween.Hash("y",1.5f,"time",0.1f,"easeType","easeOutSine"));
		iTween.MoveTo(buy6.gameObject,iTween.Hash("y",1.5f,"time",0.1f,"easeType","easeOutSine"));
		iTween.MoveTo(closebtn.gameObject,iTween.Hash("y",1.5f,"time",0.1f,"easeType","easeOutSine"));
	}
	
	/// <summary>
	/// Turns the uplay button back to playing five seconds after a share, so the next tap starts a
	/// run.
	/// </summary>
	IEnumerator ShareChange ()
	{
		yield return new WaitForSeconds(5f);
		uplay.guiTexture.texture = playing;
	}
	public int upgradeno = 1;
	GUITexture freecashbtn;
	GUITexture buycashbtn;
	GUITexture freecashbg;
	GUITexture freelike;
	GUITexture freedownload;
	GUITexture freeshare;
	GUITexture freehome;
	GUITexture buycashbg;
	GUITexture noAds;
	GUITexture buycash1;
	GUITexture unlockChars;
	GUITexture buycash2;
	GUITexture buycash5;
	GUITexture buyhome;
	public Texture playing;
	public Texture buy;
	public GameObject[] Character;
	/// <summary>
	/// Index into playerprice and into the ownership flags, offset by one; for example, item 1
	/// means player2buyed.
	/// </summary>
	public int item;
	
	/// <summary>
	/// Static balance shared with every newmenu instance. Update displays it, and purchases
	/// subtract from it before broadcasting it.
	/// </summary>
	public static int totscore;
	GUITexture bottom, leftArrow, rightArrow, available;
	GUIText availableamount; 
	public Texture tt1, t2, t3, t4, t5, tt6;
	
 	GUITexture name1;
		public AudioClip selectionsound,changeaudio;
		public GameObject upgrademover;
		GUITexture nbar;
		GUITexture C1, C2, C3, C4, C5, C6;
		GUITexture nnext, nprev;
		/// <summary>
		/// 0 means the main menu is the home screen. The PLAY handler sets it to 1, and MoveIn and
		/// the home buttons branch on it.
		/// </summary>
		public int hope;

		public AudioClip t1;

		GameObject scorehandler;
		public bool destroyed;
		public GameObject t6;
		Quaternion camera1rot;
		Vector3 cameramainpos;
		Transform cameramaintrans;
		
		public GameObject particles;
		public GameObject upgrade, holder;
		GameObject startingbase, player, cameramain, camera1;
		public GameObject player1,player2,player3,player4,player5,player6;
		GUITexture PLAY, more, SETTINGS, upgrade1, upgrade2, upgrade3, uplay, settingsbg, soundoff, fb, settWhatsApp, smore, SettTitle, close;
		public Texture off, on;
	/// <summary>
	/// muted tracks the sound toggle in settings, and its state picks the button texture.
	/// </summary>
	bool muted, next;
	/// <summary>
	/// Guarded to stay within 1 to 6 by the nnext and nprev checks in Update.
	/// </summary>
	static int robonum;
	bool onTimeclick;
	bool mgamesclicked;
	GUITexture uplus, uavailable;
	GUIText uaamount;
	GUITexture plus;
	/// <summary>
	/// Zoom target that Update eases camera1 toward. It is 60 for the menu and run start, and 28
	/// for character select.
	/// </summary>
	float currentFieldOfView = 60;
}
