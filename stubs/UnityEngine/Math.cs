// Stand-in for the Unity engine (which can't be had here): vectors, a rotation about z (enough
// for this 2D game), colours, Mathf and Random.
using System.Globalization;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}

	public static Vector2 up { get { return new Vector2 (0, 1); } }
	public static Vector2 right { get { return new Vector2 (1, 0); } }

	public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
	public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

	public static float Distance (Vector2 a, Vector2 b) {
		float dx = a.x - b.x, dy = a.y - b.y;
		return (float)System.Math.Sqrt (dx * dx + dy * dy);
	}

	public override string ToString () {
		return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public Vector3 (float x, float y) : this (x, y, 0) {
	}

	public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
	public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
	public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
	public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp (t, 0, 1);
		return a + (b - a) * t;
	}

	public override string ToString () {
		return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion {
	internal float angle;

	public static Quaternion identity { get { return new Quaternion (); } }

	/// <summary>
	/// Only the z angle is kept and x and y are dropped, unlike Unity, whose Euler turns about all
	/// three axes. So here eulerAngles always gives 0 for x and y, and multiplying a vector turns
	/// it only in the xy plane.
	/// </summary>
	public static Quaternion Euler (Vector3 euler) {
		return new Quaternion { angle = euler.z };
	}

	public Vector3 eulerAngles { get { return new Vector3 (0, 0, (angle % 360 + 360) % 360); } }

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		double r = q.angle * System.Math.PI / 180;
		float c = (float)System.Math.Cos (r), s = (float)System.Math.Sin (r);
		return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
	}
}

public struct Color {
	public float r, g, b, a;

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color white { get { return new Color (1, 1, 1, 1); } }
	public static Color black { get { return new Color (0, 0, 0, 1); } }
	public static Color red { get { return new Color (1, 0, 0, 1); } }
	public static Color green { get { return new Color (0, 1, 0, 1); } }

	public override string ToString () {
		return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}
}

public static class Mathf {
	public static float Clamp (float value, float min, float max) {
		return value < min ? min : value > max ? max : value;
	}

	public static float Sign (float f) {
		return f >= 0 ? 1 : -1;
	}

	public static float Abs (float f) {
		return System.Math.Abs (f);
	}
}

public static class Random {
	static readonly System.Random random = new System.Random ();

	// The maximum is left out.
	public static int Range (int min, int max) {
		return max <= min ? min : random.Next (min, max);
	}

	public static float Range (float min, float max) {
		return min + (float)random.NextDouble () * (max - min);
	}
}
}
