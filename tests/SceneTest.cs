using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene with empty saved data in a file of its own, and drives it
/// with the example's typed commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefsFile = Path.GetTempFileName ();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected SceneTest ()
	{
		Host.PrefsFile = prefsFile;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.isEditor = false;
		ScoreHandler.coins = 0;
		newmenu.player2buyed = newmenu.player3buyed = newmenu.player4buyed = newmenu.player5buyed = newmenu.player6buyed = 0;
		PlayerRecorder.heard.Clear ();
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefsFile);
	}

	/// <summary>
	/// Loads the scene and lets the main menu come in.
	/// </summary>
	protected void Open ()
	{
		Host.Load (Example.Build);
		Do ("wait 3");
	}

	protected void StartRun ()
	{
		Do ("click PLAY", "wait 3", "click uplay", "wait 2");
	}

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Example.Do (command);
	}

	protected string Printed { get { return output.ToString (); } }

	/// <summary>
	/// What the example's show prints: a line an element on screen.
	/// </summary>
	protected string Shown ()
	{
		int start = output.GetStringBuilder ().Length;
		Do ("show");
		return Printed.Substring (start);
	}

	protected static void AssertShown (string shown, params string[] names)
	{
		foreach (string name in names)
			Assert.Contains ("  " + name + ":", shown);
	}

	protected static GameObject Find (string name) { return Host.Scene.First (o => o.name == name); }
	protected static string Texture (string name) { return Find (name).guiTexture.texture.name; }
	protected static string Text (string name) { return Find (name).guiText.text; }
	protected static ScoreHandler Score { get { return Find ("ScoreHandler").GetComponent<ScoreHandler> (); } }
	protected static newmenu Menu { get { return Find ("Menu").GetComponent<newmenu> (); } }
}

/// <summary>
/// The player's own script is not in this repository: this one notes the messages it gets.
/// </summary>
public class PlayerRecorder : MonoBehaviour
{
	public static readonly List<string> heard = new List<string> ();

	void LivesCheck (bool saved) { heard.Add ("LivesCheck " + saved); }
	void PlayerMove () { heard.Add ("PlayerMove"); }
}
