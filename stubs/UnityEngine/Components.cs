// Stand-in for the Unity engine (which can't be had here): the animator, 2D physics parts with no
// physics step (contacts come from the host), rendering, sound, logging, the browser and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

public class Animator : Behaviour {
	class State { public string name = ""; public float time; }

	static readonly Dictionary<int, string> names = new Dictionary<int, string> ();
	readonly Dictionary<int, State> layers = new Dictionary<int, State> ();
	readonly Dictionary<int, object> values = new Dictionary<int, object> ();

	public static int StringToHash (string name) {
		int hash = 17;
		foreach (char ch in name) hash = hash * 31 + ch;
		names[hash] = name;
		return hash;
	}

	State Layer (int layer) {
		layer = Math.Max (layer, 0);
		if (!layers.ContainsKey (layer)) layers[layer] = new State ();
		return layers[layer];
	}

	// With no time given, a state already playing goes on.
	public void Play (string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) {
		State s = Layer (layer);
		if (float.IsNegativeInfinity (normalizedTime)) {
			if (s.name == stateName) return;
			normalizedTime = 0;
		}
		s.name = stateName;
		s.time = normalizedTime;
	}

	// Each clip lasts one second of game time.
	internal void Advance (float seconds) {
		foreach (State s in layers.Values) s.time += seconds;
	}

	public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
		State s = Layer (layerIndex);
		return new AnimatorStateInfo (s.name, s.time);
	}

	public void SetBool (int id, bool value) { values[id] = value; }
	public bool GetBool (int id) { return values.TryGetValue (id, out object v) && (bool)v; }
	public void SetFloat (int id, float value) { values[id] = value; }
	public float GetFloat (int id) { return values.TryGetValue (id, out object v) ? (float)v : 0; }

	public override string ToString () {
		string s = "state " + Layer (0).name;
		foreach (KeyValuePair<int, object> v in values) s += string.Format (CultureInfo.InvariantCulture, " {0}={1}", names[v.Key], v.Value);
		return s;
	}
}

public struct AnimatorStateInfo {
	readonly string name;
	public readonly float normalizedTime;

	internal AnimatorStateInfo (string name, float normalizedTime) {
		this.name = name;
		this.normalizedTime = normalizedTime;
	}

	public bool IsName (string name) {
		return this.name == name;
	}
}

public class Rigidbody2D : Component {
	public bool isKinematic;
	public Vector2 velocity;
	public float angularVelocity;

	public void AddForce (Vector2 force) {
		// A force is added straight to the velocity here, with no mass or time step, unlike Unity,
		// where by default a force changes velocity by force divided by mass over the physics
		// step.
		if (!isKinematic) velocity = velocity + force;
	}

	public void AddTorque (float torque) {
		if (!isKinematic) angularVelocity += torque;
	}
}

public class Collider2D : Behaviour {
	public bool isTrigger;
}

public class BoxCollider2D : Collider2D {
}

public class CircleCollider2D : Collider2D {
}

public class Collision2D {
	public readonly GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }

	public Collision2D (GameObject other) {
		gameObject = other;
	}
}

public class Sprite {
	public readonly string name;

	public Sprite (string name) {
		this.name = name;
	}
}

public class SpriteRenderer : Component {
	public Sprite sprite;
	public bool enabled = true;
	public string sortingLayerName = "Default";
}

public class AudioSource : Behaviour {
	public bool isPlaying { get; private set; }

	/// <summary>
	/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
	/// </summary>
	public void Play () {
		isPlaying = true;
		Debug.Log ("sound " + gameObject.name);
	}

	public void Stop () {
		isPlaying = false;
	}
}

public static class Debug {
	public static void Log (object message) {
		Console.WriteLine (message);
	}
}

public static class Application {
	public static void OpenURL (string url) {
		Debug.Log ("open " + url);
	}
}

// Kept in memory for the run.
public static class PlayerPrefs {
	static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();

	public static int GetInt (string key) {
		return ints.TryGetValue (key, out int v) ? v : 0;
	}

	public static void SetInt (string key, int value) {
		ints[key] = value;
	}

	public static void DeleteAll () {
		ints.Clear ();
	}

	public static IEnumerable<KeyValuePair<string, int>> All { get { return ints; } }
}
}
