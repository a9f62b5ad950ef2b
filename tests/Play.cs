using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a fresh scene, with PlayerPrefs emptied and the static counters of NPC and
// MyCamera at 0, and plays the example's scenes through its command reader, as a player would.
public abstract class Play {
	protected Play () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		foreach (FieldInfo f in typeof (NPC).GetFields ().Concat (typeof (MyCamera).GetFields ()).Where (f => f.IsStatic)) f.SetValue (null, 0);
		foreach (KeyCode k in Enum.GetValues<KeyCode> ()) Player.Release (k);
	}

	// Runs typed commands and returns what they print.
	protected static string Run (params string[] lines) {
		return Capture (() => Program.Run (new StringReader (string.Join ("\n", lines))));
	}

	protected static string Capture (Action play) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			play ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static string PlayMenu (params string[] lines) {
		Player.Load ("Menu");
		return Run (new[] { "frames 2" }.Concat (lines).ToArray ());
	}

	protected static string PlayMain (params string[] lines) {
		Player.Load ("Main");
		return Run (new[] { "frames 2" }.Concat (lines).ToArray ());
	}

	protected static GameObject Obj (string name) {
		return GameObject.Find (name);
	}

	protected static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	protected static T Get<T> (string name) {
		return Obj (name).GetComponent<T> ();
	}

	protected static string TextOf (string name) {
		return Get<Text> (name).text;
	}

	protected static SessionStats Stats { get { return Get<SessionStats> ("Session"); } }
	protected static MainChar Char { get { return Get<MainChar> ("MainChar"); } }

	protected static Animator CharAnimator { get { return Obj ("MainChar").transform.GetChild (0).GetComponent<Animator> (); } }

	protected static bool Dead (string npc) {
		return Get<NPC> (npc).life == -1;
	}
}
