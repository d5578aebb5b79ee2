// The engine's part for newmenu and ScoreHandler, on the stand-in engine of stubs/: it builds the
// scene in code (Build, which the tests load too), then takes typed commands, one a line:
// click NAME, wait SECONDS, send OBJECT MESSAGE [NUMBER], show. End of input quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	public const float FrameTime = 1f / 30;

	static void Main ()
	{
		Host.Load (Build);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	static Texture Art (string name) { return new Texture { name = name }; }
	static AudioClip Sound (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// A GUI element at (x, y) in viewport units, sized in the layout's pixels (800 by 480), showing a
	/// blank placeholder of its own name.
	/// </summary>
	static GUITexture Gui (string name, float x, float y, float width, float height)
	{
		GUITexture element = Thing (name).AddComponent<GUITexture> ();
		element.transform.position = new Vector3 (x, y, 0);
		element.pixelInset = new Rect (0, 0, width, height);
		element.texture = Art (name);
		return element;
	}

	static void Text (string name, float x, float y)
	{
		Thing (name).AddComponent<GUIText> ().transform.position = new Vector3 (x, y, 0);
	}

	static GameObject Thing (string name, bool active = true)
	{
		GameObject thing = new GameObject (name);
		thing.active = active;
		return thing;
	}

	static GameObject Model (string name, bool active)
	{
		GameObject model = Thing (name, active);
		model.AddComponent<Animation> ();
		return model;
	}

	/// <summary>
	/// The scene. Each element starts where the scripts' tweens imply: off screen on the axis its
	/// showing tween sets, on screen on the others; elements that nothing moves stay on screen.
	/// </summary>
	public static void Build ()
	{
		Texture playing = Art ("playing"), off = Art ("off"), tt1 = Art ("tt1");
		GameObject gamePlayAudio = Thing ("GamePlayAudio");
		gamePlayAudio.AddComponent<AudioSource> ();

		GameObject scoreHandlerObject = Thing ("ScoreHandler");
		scoreHandlerObject.AddComponent<AudioSource> ();
		ScoreHandler scoreHandler = scoreHandlerObject.AddComponent<ScoreHandler> ();
		scoreHandler.gameplayaudio = gamePlayAudio;
		scoreHandler.a1 = Sound ("a1");
		scoreHandler.gskin = new GUISkin ();
		// The in-run HUD, the pause menu, the save-me panel and the score panel.
		Gui ("bgi", 0, 1.5f, 800, 38);
		Gui ("pausei", .02f, 1.5f, 40, 36);
		Gui ("scorei", .3f, 1.5f, 120, 20);
		Gui ("timei", .6f, 1.5f, 120, 20);
		Gui ("sboxi", .3f, 1.5f, 160, 36);
		Gui ("tboxi", .6f, 1.5f, 160, 36);
		Text ("tscorei", .35f, 1.5f);
		Text ("ttimei", .65f, 1.5f);
		Gui ("inpause", .9f, 1.5f, 40, 30);
		Gui ("pausebg", -1.5f, .1f, 640, 380);
		Gui ("pmore", 1.5f, .2f, 320, 40);
		Gui ("phome", 1.5f, .4f, 320, 40);
		Gui ("resume", 1.5f, .6f, 320, 40);
		Gui ("saveme", .4f, 1.5f, 160, 40);
		Gui ("saveMeTitle", .3f, 1.5f, 320, 40);
		Gui ("saveHeart", .45f, 1.5f, 40, 40);
		Text ("timecount", .5f, 1.5f);
		Text ("lives", .55f, 1.5f);
		Gui ("scorebg", .5f, 2, 800, 480);
		Gui ("scorebbb", .2f, 2, 480, 40);
		Text ("tscore", 2, .6f);
		Text ("totalscore", .5f, 2);
		Text ("hscore", 2, .5f);
		Text ("coins", 2, .4f);
		Text ("timebonus", .5f, .3f);
		Gui ("runagain", 1.5f, .2f, 160, 40);
		Gui ("sShare", 1.5f, .1f, 160, 40);
		Gui ("sHome", -.5f, .1f, 160, 40);
		Gui ("scmore", 1.5f, .2f, 160, 40);
		foreach (string box in new[] { "tscorebox", "coinbox", "totbox", "timebox" })
			Gui (box, 1.5f, .5f, 160, 40);

		GameObject menuObject = Thing ("Menu");
		menuObject.AddComponent<AudioSource> ();
		newmenu menu = menuObject.AddComponent<newmenu> ();
		menu.playing = playing;
		menu.buy = Art ("buy");
		menu.on = Art ("on");
		menu.off = off;
		menu.ushare = Art ("ushare");
		menu.pop1 = Art ("pop1");
		menu.pop2 = Art ("pop2");
		menu.pop3 = Art ("pop3");
		menu.tt1 = tt1;
		menu.t2 = Art ("t2");
		menu.t3 = Art ("t3");
		menu.t4 = Art ("t4");
		menu.t5 = Art ("t5");
		menu.tt6 = Art ("tt6");
		menu.t1 = Sound ("t1");
		menu.selectionsound = Sound ("selectionsound");
		menu.changeaudio = Sound ("changeaudio");
		menu.player1 = Model ("player1", true);
		menu.player2 = Model ("player2", false);
		menu.player3 = Model ("player3", false);
		menu.player4 = Model ("player4", false);
		menu.player5 = Model ("player5", false);
		menu.player6 = Model ("player6", false);
		menu.holder = Thing ("holder", false);
		menu.particles = Thing ("particles");
		menu.t6 = Thing ("t6", false);
		// The main menu, the balance bar, the store, the free-cash panel and the settings.
		Gui ("menuTitle", .18f, 1.75f, 800, 130);
		Gui ("PLAY", .3f, -.1f, 320, 40);
		Gui ("settings", .3f, -.1f, 320, 40);
		Gui ("more games", .3f, -.1f, 320, 40);
		Gui ("AVAILABLE", .53f, .9f, 200, 30);
		Gui ("plus", .9f, .925f, 40, 30);
		Text ("availableamount", .75f, .955f);
		Gui ("buycashbg", .1f, 2, 640, 300);
		Gui ("noAds", -.5f, .57f, 320, 32);
		Gui ("unlockChars", -.5f, .33f, 320, 32);
		Gui ("buycash1", 1, .5f, 320, 32);
		Gui ("buycash2", 1, .26f, 320, 32);
		Gui ("buyhome", .85f, 1, 40, 30);
		Gui ("freecashbtn", .05f, 1.5f, 120, 30);
		Gui ("buycashbtn", .3f, 1.5f, 120, 30);
		Gui ("freecashbg", -1.5f, 0, 800, 480);
		Gui ("freelike", .3f, 1.5f, 320, 60);
		Gui ("freeshare", .3f, 1.5f, 320, 60);
		Gui ("freedownload", .3f, 1.5f, 320, 60);
		Gui ("freehome", .85f, 1.5f, 40, 30);
		Gui ("UAvailable", .53f, 1.5f, 200, 30);
		Gui ("uplus", .9f, 1.5f, 40, 30);
		Text ("uaamount", .75f, 1.5f);
		Gui ("settingsbg", .125f, 1, 600, 300);
		Gui ("off", -1, .5f, 100, 40).texture = off;
		Gui ("smore", 15, .5f, 100, 40);
		Gui ("close", .8f, 1.5f, 40, 30);
		Gui ("fb", .92f, .02f, 40, 40);
		Gui ("settWhatsApp", .92f, .12f, 40, 40);
		// The character screen and the popup.
		Gui ("bottom", 0, -1.5f, 800, 80);
		Gui ("1c", .35f, -.4f, 240, 40).texture = tt1;
		Gui ("nbar", 1.5f, .7f, 800, 40);
		for (int i = 1; i <= 6; i++)
			Gui ("C" + i, -1.5f, .75f, 100, 40);
		Gui ("nnext", 1, .45f, 40, 40);
		Gui ("nprev", -.05f, .45f, 40, 40);
		Gui ("uplay", .4f, -.5f, 160, 40).texture = playing;
		Gui ("firstbg", .2f, 1.5f, 480, 260);
		Gui ("buy6", .3f, 1.5f, 320, 40);
		Gui ("closebtn", .7f, 1.5f, 40, 30);
		string[] unmoved = { "buycash5", "upgrade1", "upgrade2", "upgrade3", "tilt", "fbshare" };
		for (int i = 0; i < unmoved.Length; i++)
			Gui (unmoved[i], .6f + .05f * i, .3f, 30, 30);

		Thing ("Main Camera").AddComponent<Camera> ().enabled = false;
		GameObject.Find ("Main Camera").AddComponent<SmoothFollow> ().enabled = false;
		Thing ("Camera").AddComponent<Camera> ();
		GameObject.Find ("Camera").AddComponent<Animation> ();
		Thing ("Startingbase");
		Thing ("Player").tag = "Player";
		Thing ("Ads").AddComponent<OBMENOAdsManager> ();
		Thing ("InApps").AddComponent<OBMENOInApps> ();
	}

	/// <summary>
	/// One typed command. An unknown command, object or element is reported.
	/// </summary>
	public static void Do (string line)
	{
		Console.WriteLine ("> " + line);
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim () : "";
		float seconds;
		if (words.Length == 0)
			return;
		if (words[0] == "click" && rest != "")
			Click (rest);
		else if (words[0] == "wait" && float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
				Host.Frame (FrameTime);
		else if (words[0] == "send" && rest != "")
			Send (rest.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		else if (words[0] == "show" && rest == "")
			Show ();
		else
			Console.WriteLine ("unknown command: " + line.Trim () + " (click NAME, wait SECONDS, send OBJECT MESSAGE [NUMBER], show)");
	}

	static bool OnScreen (Vector3 point)
	{
		return point.x >= 0 && point.x < Screen.width && point.y >= 0 && point.y < Screen.height;
	}

	static Vector3 Centre (GUITexture element)
	{
		Rect rect = element.GetScreenRect ();
		return new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
	}

	/// <summary>
	/// Presses the mouse at the centre of the element for one frame.
	/// </summary>
	static void Click (string name)
	{
		GameObject found = GameObject.Find (name);
		if (!found || !found.guiTexture)
			Console.WriteLine ("no element named " + name);
		else if (!OnScreen (Centre (found.guiTexture)))
			Console.WriteLine (name + " is off screen: nobody can tap it");
		else {
			Host.Press (Centre (found.guiTexture));
			Host.Frame (FrameTime);
		}
	}

	static void Send (string[] words)
	{
		GameObject target = GameObject.Find (words[0]);
		int number;
		if (!target)
			Console.WriteLine ("no object named " + words[0]);
		else if (words.Length == 2)
			target.SendMessage (words[1]);
		else if (words.Length == 3 && int.TryParse (words[2], out number))
			target.SendMessage (words[1], number);
		else
			Console.WriteLine ("usage: send OBJECT MESSAGE [NUMBER]");
	}

	/// <summary>
	/// The active elements now on screen, each with its texture's name or its text.
	/// </summary>
	static void Show ()
	{
		foreach (GameObject o in Host.Scene)
			if (o.active && o.guiTexture && OnScreen (Centre (o.guiTexture)))
				Console.WriteLine ("  " + o.name + ": " + (o.guiTexture.texture ? o.guiTexture.texture.name : "(no texture)"));
			else if (o.active && o.guiText && OnScreen (new Vector3 (o.transform.position.x * Screen.width, o.transform.position.y * Screen.height, 0)))
				Console.WriteLine ("  " + o.name + ": \"" + o.guiText.text + "\"");
	}
}
