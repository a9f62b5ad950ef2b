// Stand-in for the Unity engine (which can't be had here): the player loop that loads scenes,
// keeps the lifecycle (OnEnable, Start, FixedUpdate, Update, OnDisable), invokes and coroutines,
// and the members a host (the example, the tests) uses to register scenes, run frames and press keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Player {
	internal class Timed { public MonoBehaviour owner; public string method; public float at; }
	internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float at; }

	internal static readonly List<GameObject> objects = new List<GameObject> ();
	internal static readonly List<Timed> invokes = new List<Timed> ();
	internal static readonly List<Routine> routines = new List<Routine> ();
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
	internal static string pending;
	static bool building;

	public static void AddScene (string name, Action build) {
		scenes[name] = build;
	}

	// Every object of the current scene is gone and the registered builder makes the next one;
	// OnEnable waits until the builder is done, as field values are in place before it in Unity.
	public static void Load (string name) {
		objects.Clear ();
		invokes.Clear ();
		routines.Clear ();
		pending = null;
		Debug.Log ("scene " + name);
		building = true;
		try {
			scenes[name] ();
		} finally {
			building = false;
		}
		foreach (GameObject o in objects.Where (o => o.transform.parent == null).ToList ()) {
			Refresh (o.transform);
		}
	}

	public static void Press (KeyCode key) {
		if (Input.held.Add (key)) Input.down.Add (key);
	}

	public static void Release (KeyCode key) {
		if (Input.held.Remove (key)) Input.up.Add (key);
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) Frame ();
	}

	static void Frame () {
		Time.deltaTime = Time.frameTime * Time.timeScale;
		Time.time += Time.deltaTime;
		List<MonoBehaviour> all = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		foreach (MonoBehaviour b in all.Where (b => b.live && !b.started)) {
			b.started = true;
			Call (b, "Start");
		}
		if (Time.timeScale > 0) {
			foreach (MonoBehaviour b in all.Where (b => b.live && b.started).ToList ()) Call (b, "FixedUpdate");
		}
		foreach (MonoBehaviour b in all.Where (b => b.live && b.started).ToList ()) Call (b, "Update");
		foreach (Animator a in objects.SelectMany (o => o.components.OfType<Animator> ()).ToList ()) {
			if (a.enabled && a.gameObject.activeInHierarchy) a.Advance (Time.deltaTime);
		}
		foreach (Timed t in invokes.ToList ()) {
			if (Time.time >= t.at && invokes.Remove (t)) Call (t.owner, t.method);
		}
		foreach (Routine r in routines.ToList ()) {
			if (Time.time >= r.at && routines.Contains (r)) Step (r);
		}
		Input.down.Clear ();
		Input.up.Clear ();
		if (pending != null) Load (pending);
	}

	internal static void Step (Routine r) {
		if (!Run (() => r.it.MoveNext ())) {
			routines.Remove (r);
			return;
		}
		WaitForSeconds w = r.it.Current as WaitForSeconds;
		r.at = Time.time + (w == null ? 0 : w.seconds);
	}

	// OnEnable and OnDisable follow whether each script is enabled and its object active in the
	// hierarchy; an object that goes inactive loses its coroutines.
	internal static void Refresh (Transform t) {
		if (building || t == null) return;
		bool active = t.gameObject.activeInHierarchy;
		foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
			bool should = active && b.enabled;
			if (should == b.live) continue;
			b.live = should;
			if (!active) routines.RemoveAll (r => r.owner == b);
			Call (b, should ? "OnEnable" : "OnDisable");
		}
		foreach (Transform c in t.children.ToList ()) Refresh (c);
	}

	internal static void Call (MonoBehaviour b, string method) {
		MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (m != null) Call (b, m, null);
	}

	internal static void Call (MonoBehaviour b, MethodInfo m, object[] args) {
		Run (() => m.Invoke (b, args));
	}

	// An exception in a script is logged and the frame goes on, as in Unity.
	static bool Run (Func<object> f) {
		try {
			return f () is bool ok && ok;
		} catch (Exception e) {
			Exception inner = e is TargetInvocationException ? e.InnerException : e;
			Debug.Log ("exception " + inner.GetType ().Name + ": " + inner.Message);
			return false;
		}
	}
}

public static class Time {
	internal const float frameTime = 1f / 60;
	public static float timeScale = 1;
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
}

public enum KeyCode { Space, Tab, D, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, UpArrow, DownArrow, RightArrow, LeftArrow }

public static class Input {
	internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

	public static bool GetKey (KeyCode key) {
		return held.Contains (key);
	}

	public static bool GetKeyDown (KeyCode key) {
		return down.Contains (key);
	}

	public static bool GetKeyUp (KeyCode key) {
		return up.Contains (key);
	}
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}
}

namespace UnityEngine.SceneManagement {

public static class SceneManager {
	// Unity loads the scene at the end of the frame.
	public static void LoadScene (string sceneName) {
		Player.pending = sceneName;
	}
}
}
