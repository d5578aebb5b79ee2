// Stand-in for iTween, the third-party tween library: only MoveTo and Hash. MoveTo carries an
// object's position to the "x" and/or "y" it is given, in a straight line whatever the easeType,
// after "delay" seconds and over "time" seconds (1 when not given), in scaled time. A later MoveTo on
// an object replaces the one still pending or running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutBack, easeOutExpo, easeOutSine }

	Hashtable args;
	float elapsed;
	bool moving;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween running = target.GetComponent<iTween> ();
		if (running)
			running.Stop ();
		target.AddComponent<iTween> ().args = args;
	}

	float Get (string key, float value)
	{
		return args.Contains (key) ? Convert.ToSingle (args[key]) : value;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0), time = Get ("time", 1);
		if (elapsed < delay)
			return;
		if (!moving) {
			moving = true;
			from = transform.position;
			to = new Vector3 (Get ("x", from.x), Get ("y", from.y), from.z);
		}
		float done = time > 0 ? Math.Min (1, (elapsed - delay) / time + 1e-4f) : 1;
		transform.position = new Vector3 (from.x + (to.x - from.x) * done, from.y + (to.y - from.y) * done, from.z);
		if (done >= 1)
			Stop ();
	}

	void Stop ()
	{
		gameObject.components.Remove (this);
		destroyed = true;
	}
}
