/*
 * Reads typed commands and turns each into calls on the live scene objects. Main registers the
 * scene builders from Scenes before loading "Menu", then gives standard input to Run, which splits
 * every line into words and hands them to Do. Do first deals with the commands that need no object
 * and rejects unknown words. It then looks up the named active object and hands it to SendMessage,
 * Contact, a position change or Show.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// Plays the part of the Unity player: loads "Menu", then runs one typed command a line, handing
// the scripts frames, keys, button presses, animation events and contacts.
public static class Program {

	public static void Main () {
		Scenes.Register ();
		Player.Load ("Menu");
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		string line;
		while ((line = input.ReadLine ()) != null) {
			// RemoveEmptyEntries lets a run of spaces count as one gap, so a blank line gives no
			// words and is skipped.
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// Missing words (IndexOutOfRangeException) and bad numbers (FormatException,
			// OverflowException) print the usage line and the loop goes on; other exceptions are
			// not caught here.
			try {
				Do (w);
			} catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException) {
				Console.WriteLine ("usage: frames N | press KEY | release KEY | click OBJECT METHOD [NUMBER] | touch|leave|bump|unbump OBJECT OTHER | move OBJECT X Y | show OBJECT | prefs");
			}
		}
	}

	static void Do (string[] w) {
		switch (w[0]) {
		case "frames":
			Player.Frames (int.Parse (w[1]));
			return;
		case "press":
		case "release":
			// This overload compares case-sensitively, so the key must be written exactly as the
			// KeyCode member is named.
			if (!Enum.TryParse (w[1], out KeyCode key)) {
				Console.WriteLine ("unknown key: " + w[1]);
			} else if (w[0] == "press") {
				Player.Press (key);
			} else {
				Player.Release (key);
			}
			return;
		case "prefs":
			foreach (var p in PlayerPrefs.All) Console.WriteLine (p.Key + " = " + p.Value);
			return;
		case "click":
		case "touch":
		case "leave":
		case "bump":
		case "unbump":
		case "move":
		case "show":
			// Leaves the switch so that the object named in w[1] is looked up below.
			break;
		default:
			Console.WriteLine ("unknown command: " + w[0]);
			return;
		}
		GameObject o = Find (w[1]);
		if (o == null) return;
		switch (w[0]) {
		case "click":
			// The number goes as a boxed float; with none, the null value makes SendMessage prefer
			// a method with no parameter.
			o.SendMessage (w[2], w.Length > 3 ? (object)Number (w[3]) : null);
			break;
		case "touch":
		case "leave":
		case "bump":
		case "unbump":
			Contact (o, Find (w[2]), w[0]);
			break;
		case "move":
			// Only x and y change; the object keeps its z.
			o.transform.position = new Vector3 (Number (w[2]), Number (w[3]), o.transform.position.z);
			break;
		default:
			Show (o.transform, "");
			break;
		}
	}

	static float Number (string s) {
		// Invariant culture makes "1.5" parse the same whatever the machine's locale.
		return float.Parse (s, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		GameObject o = GameObject.Find (name);
		if (o == null) Console.WriteLine ("no active object: " + name);
		return o;
	}

	// Each side gets the message with the other's collider (or a Collision2D of the other).
	static void Contact (GameObject a, GameObject b, string kind) {
		if (b == null) return;
		Collider2D ca = a.GetComponent<Collider2D> (), cb = b.GetComponent<Collider2D> ();
		if (ca == null || cb == null) {
			Console.WriteLine ("no collider on " + a.name + " or " + b.name);
			return;
		}
		if (!ca.enabled || !cb.enabled) {
			Console.WriteLine ("collider switched off on " + a.name + " or " + b.name);
			return;
		}
		bool trigger = kind == "touch" || kind == "leave";
		// A bump sends Stay right after Enter, so a handler in either method sees the one contact.
		string[] messages = kind == "touch" ? new[] { "OnTriggerEnter2D" } : kind == "leave" ? new[] { "OnTriggerExit2D" }
			: kind == "bump" ? new[] { "OnCollisionEnter2D", "OnCollisionStay2D" } : new[] { "OnCollisionExit2D" };
		foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } }) {
			object other = trigger ? pair[1].GetComponent<Collider2D> () : new Collision2D (pair[1]);
			foreach (string m in messages) pair[0].SendMessage (m, other, SendMessageOptions.DontRequireReceiver);
		}
	}

	static void Show (Transform t, string indent) {
		GameObject o = t.gameObject;
		string s = indent + o.name + (o.activeSelf ? " active " : " inactive ") + t.position;
		Text text = o.GetComponent<Text> ();
		if (text != null) s += " text \"" + text.text + "\" " + text.color;
		Image image = o.GetComponent<Image> ();
		if (image != null) s += " image " + image.color + (image.sprite == null ? "" : " " + image.sprite.name);
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
		if (sprite != null && sprite.sprite != null) s += " sprite " + sprite.sprite.name;
		Slider slider = o.GetComponent<Slider> ();
		if (slider != null) s += " value " + slider.value.ToString (CultureInfo.InvariantCulture);
		Rigidbody2D body = o.GetComponent<Rigidbody2D> ();
		if (body != null && (body.velocity.x != 0 || body.velocity.y != 0)) s += " velocity " + body.velocity;
		Animator anim = o.GetComponent<Animator> ();
		if (anim != null) s += " " + anim;
		Console.WriteLine (s);
		// Children are printed depth-first, each level indented by two more spaces.
		for (int i = 0; i < t.childCount; i++) Show (t.GetChild (i), indent + "  ");
	}
}
