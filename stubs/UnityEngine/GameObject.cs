// Stand-in for the Unity engine (which can't be had here): objects, components and messages,
// with only the members that the game's scripts and a host (the example, the tests) call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class GameObject {
	public string name;
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component> ();
	bool self = true;

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Player.objects.Add (this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return self; } }
	public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public void SetActive (bool value) {
		if (self == value) return;
		self = value;
		Player.Refresh (transform);
	}

	public T GetComponent<T> () {
		return components.OfType<T> ().FirstOrDefault ();
	}

	public T AddComponent<T> () where T : Component, new () {
		T c = new T ();
		c.gameObject = this;
		components.Add (c);
		Player.Refresh (transform);
		return c;
	}

	/// <summary>
	/// Matches the name alone, unlike Unity, where a name containing "/" is read as a path through
	/// the hierarchy.
	/// </summary>
	public static GameObject Find (string name) {
		return Player.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>
	/// A tag that no object has gives an empty array in this stub, while Unity throws when the tag
	/// is not defined.
	/// </summary>
	public static GameObject[] FindGameObjectsWithTag (string tag) {
		return Player.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
	}

	public void SendMessage (string methodName) {
		SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
	}

	public void SendMessage (string methodName, object value) {
		SendMessage (methodName, value, SendMessageOptions.RequireReceiver);
	}

	// Calls the method on each of the object's scripts, whatever its visibility, as Unity's
	// physics, UI buttons and animation events do; a number is converted to the parameter's type.
	public void SendMessage (string methodName, object value, SendMessageOptions options) {
		bool received = false;
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
			MethodInfo m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where (x => x.Name == methodName && x.GetParameters ().Length <= 1)
				.OrderByDescending (x => x.GetParameters ().Length == (value == null ? 0 : 1)).FirstOrDefault ();
			if (m == null) continue;
			received = true;
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = ps.Length == 0 ? null : new object[] { Convert (value, ps[0].ParameterType) };
			Player.Call (b, m, args);
		}
		if (!received && options == SendMessageOptions.RequireReceiver) {
			Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	static object Convert (object value, Type type) {
		if (value is IConvertible && type.IsPrimitive) {
			return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}
		return value;
	}
}

public class Component {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }

	public T GetComponent<T> () {
		return gameObject.GetComponent<T> ();
	}
}

public class Behaviour : Component {
	bool on = true;

	public bool enabled {
		get { return on; }
		set {
			if (on == value) return;
			on = value;
			Player.Refresh (transform);
		}
	}
}

public class MonoBehaviour : Behaviour {
	internal bool live, started;

	public void Invoke (string methodName, float time) {
		Player.invokes.Add (new Player.Timed { owner = this, method = methodName, at = Time.time + time });
	}

	public void StartCoroutine (System.Collections.IEnumerator routine) {
		Player.Routine r = new Player.Routine { owner = this, it = routine };
		Player.routines.Add (r);
		Player.Step (r);
	}

	public void StopAllCoroutines () {
		Player.routines.RemoveAll (r => r.owner == this);
	}
}

public class Transform : Component {
	Transform p;
	internal readonly List<Transform> children = new List<Transform> ();
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;
	public Quaternion localRotation = Quaternion.identity;

	public Transform parent {
		get { return p; }
		set { SetParent (value); }
	}

	// Keeps the world position, rotation and scale, as Unity does.
	public void SetParent (Transform value) {
		Vector3 pos = position;
		Quaternion rot = rotation;
		Vector3 scale = lossyScale;
		if (p != null) p.children.Remove (this);
		p = value;
		if (p != null) p.children.Add (this);
		position = pos;
		rotation = rot;
		localScale = Div (scale, p == null ? Vector3.one : p.lossyScale);
		Player.Refresh (this);
	}

	public Transform GetChild (int index) {
		return children[index];
	}

	public int childCount { get { return children.Count; } }

	float angle { get { return (p == null ? 0 : p.angle) + localRotation.angle; } }

	public Vector3 position {
		get { return p == null ? localPosition : p.TransformPoint (localPosition); }
		set { localPosition = p == null ? value : p.InverseTransformPoint (value); }
	}

	public Quaternion rotation {
		get { return Quaternion.Euler (new Vector3 (0, 0, angle)); }
		set { localRotation = Quaternion.Euler (new Vector3 (0, 0, value.angle - (p == null ? 0 : p.angle))); }
	}

	// The product of the scales up the chain, per axis.
	public Vector3 lossyScale { get { return Mul (p == null ? Vector3.one : p.lossyScale, localScale); } }

	public Vector3 right { get { return rotation * Vector3.right; } }

	public Vector3 TransformPoint (Vector3 v) {
		Vector3 q = localPosition + localRotation * Mul (v, localScale);
		return p == null ? q : p.TransformPoint (q);
	}

	public Vector3 InverseTransformPoint (Vector3 w) {
		Vector3 q = p == null ? w : p.InverseTransformPoint (w);
		Vector3 d = Quaternion.Euler (new Vector3 (0, 0, -localRotation.angle)) * (q - localPosition);
		return Div (d, localScale);
	}

	// Per axis, as scales combine; dividing by a zero scale gives 0.
	static Vector3 Mul (Vector3 a, Vector3 b) {
		return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
	}

	static Vector3 Div (Vector3 a, Vector3 b) {
		return new Vector3 (Div (a.x, b.x), Div (a.y, b.y), Div (a.z, b.z));
	}

	static float Div (float a, float b) {
		return b == 0 ? 0 : a / b;
	}

	public void Rotate (Vector3 eulers) {
		// Only the z component is used, while Unity also turns about x and y.
		localRotation = Quaternion.Euler (new Vector3 (0, 0, localRotation.angle + eulers.z));
	}

	public void Rotate (Vector3 axis, float angle) {
		Rotate (axis * angle);
	}
}
}
