// Stand-in for the Unity engine (namespace UnityEngine). It is not the engine: it holds only the
// members that newmenu and ScoreHandler use, runs their Start, Update and OnGUI, their messages,
// invokes, coroutines and PlayerPrefs, and draws and plays nothing. Host is the engine's own side,
// for the program that plays the engine's part and for the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}
	}

	public class Texture : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		/// <summary>
		/// A new object belongs to the loaded scene.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.active && o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.Find (o => o.active && o.tag == tag);
		}

		public void SetActive (bool value) { active = value; }
		public bool activeInHierarchy { get { return active; } }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return components.Find (c => c is T) as T;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			Host.Call (component, "Awake");
			return component;
		}

		public void SendMessage (string method) { Host.Send (this, method); }
		public void SendMessage (string method, object value) { Host.Send (this, method, value); }
		// There is no hierarchy here, so broadcasting reaches the object itself.
		public void BroadcastMessage (string method, object value) { Host.Send (this, method, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string method, float time)
		{
			Host.Start (this, method, Host.Invoker (this, method, time, -1), true);
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Host.Start (this, method, Host.Invoker (this, method, time, repeatRate), true);
		}

		public void CancelInvoke (string method)
		{
			Host.routines.RemoveAll (r => r.owner == this && r.invoke && r.name == method);
		}

		public void StartCoroutine (string method) { Host.Call (this, method); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void LookAt (Vector3 worldPosition) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>
		/// The pixel rect: the position in viewport units times the screen size, plus pixelInset.
		/// </summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Animation : Behaviour
	{
		public void Play () { }
		public void CrossFade (string animation) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play () { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Label (Rect position, string text) { }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
	}

	public struct Quaternion { }

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Max (0, Math.Min (1, t));
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// From min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>
	/// A fixed landscape phone screen.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Input
	{
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.pressed; }
		public static Vector3 mousePosition { get { return Host.mouse; } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Saved data, kept in a plain text file (a line a key: key, i or s, value) so that it survives a
	/// restart.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string path = "playerprefs.txt";
		internal static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (string[] part in File.ReadAllLines (path).Select (line => line.Split ('\t')))
							values[part[0]] = part[1] == "i" ? int.Parse (part[2]) : (object) part[2];
				}
				return values;
			}
		}

		static void Save ()
		{
			File.WriteAllLines (path, Values.Select (v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value));
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue (key, out value) && value is int ? (int) value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return Values.TryGetValue (key, out value) && value is string ? (string) value : defaultValue;
		}

		public static void SetInt (string key, int value) { Values[key] = value; Save (); }
		public static void SetString (string key, string value) { Values[key] = value; Save (); }
		public static void DeleteAll () { Values.Clear (); Save (); }
	}

	public static class Application
	{
		public static bool isEditor;
		public static int loadedLevel { get { return 0; } }

		/// <summary>
		/// The scene is loaded again at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) { Host.loadPending = true; }
	}

	/// <summary>
	/// The engine's side: loads the scene from a builder, runs frames and presses the mouse.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator body;
			internal bool invoke;
			internal double due;
			internal long frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static bool pressed, loadPending;
		internal static Vector3 mouse;
		static Action builder;
		static double clock;
		static long frame;

		public static IEnumerable<GameObject> Scene { get { return objects; } }

		/// <summary>
		/// Points PlayerPrefs at another file and reads it anew.
		/// </summary>
		public static string PrefsFile { set { PlayerPrefs.path = value; PlayerPrefs.values = null; } }

		/// <summary>
		/// Loads scene 0 from this builder; Start runs in the next frame.
		/// </summary>
		public static void Load (Action sceneBuilder)
		{
			builder = sceneBuilder;
			Reload ();
		}

		/// <summary>
		/// Presses the mouse at this pixel position (from the bottom left) for the next frame.
		/// </summary>
		public static void Press (Vector3 position)
		{
			pressed = true;
			mouse = position;
		}

		/// <summary>
		/// One frame of this many seconds: Start where due, Update, invokes and coroutines in scaled
		/// time, OnGUI, then a pending LoadLevel.
		/// </summary>
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live ())
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Live ())
				if (behaviour.started)
					Call (behaviour, "Update");
			foreach (Routine routine in routines.ToArray ())
				if (routines.Contains (routine) && routine.frame <= frame && routine.due <= clock + 1e-4)
					Step (routine);
			foreach (MonoBehaviour behaviour in Live ())
				Call (behaviour, "OnGUI");
			pressed = false;
			if (loadPending)
				Reload ();
		}

		static void Reload ()
		{
			foreach (GameObject o in objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			routines.Clear ();
			loadPending = false;
			builder ();
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.active).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()
				.Where (b => b.enabled && !b.destroyed);
		}

		/// <summary>
		/// Calls the method of that name (any visibility) with as many of the values as it takes, and
		/// starts it as a coroutine when it returns one. An exception is printed, as the engine does.
		/// </summary>
		static MethodInfo Method (Component target, string method)
		{
			return target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static object Call (Component target, string method, params object[] values)
		{
			MethodInfo found = Method (target, method);
			if (found == null)
				return null;
			try {
				object result = found.Invoke (target, values.Take (found.GetParameters ().Length).ToArray ());
				if (result is IEnumerator)
					Start ((MonoBehaviour) target, method, (IEnumerator) result, false);
				return result;
			} catch (Exception e) {
				Debug.Log (e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}

		internal static void Send (GameObject target, string method, params object[] values)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour> ().ToList ())
				if (Method (behaviour, method) != null) {
					received = true;
					Call (behaviour, method, values);
				}
			if (!received)
				Debug.Log ("SendMessage " + method + " has no receiver!");
		}

		internal static void Start (MonoBehaviour owner, string name, IEnumerator body, bool invoke)
		{
			Routine routine = new Routine { owner = owner, name = name, body = body, invoke = invoke };
			routines.Add (routine);
			Step (routine);
		}

		/// <summary>
		/// Runs a routine to its next yield: a WaitForSeconds resumes it once that much scaled time has
		/// passed, anything else in the next frame.
		/// </summary>
		static void Step (Routine routine)
		{
			bool more;
			try {
				more = routine.body.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				more = false;
			}
			if (!more) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = clock + (wait == null ? 0 : wait.seconds);
			routine.frame = frame + 1;
		}

		internal static IEnumerator Invoker (MonoBehaviour owner, string method, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Call (owner, method);
				if (repeatRate < 0)
					yield break;
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}
}
