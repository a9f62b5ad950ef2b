/*
 * Drives the Main scene through typed commands and checks named objects afterwards. It covers
 * saved checkpoints, teleports and the door switch, running, jumping and ladder climbing with the
 * camera following, the camera clamp, NPC walking and death, the shake, pausing, and the command
 * reader itself. Each test inherits Play, whose constructor empties PlayerPrefs, zeroes the static
 * counters of NPC and MyCamera and releases every key, so a test sees only what it sets. PlayMain
 * loads Main and plays two frames before the given lines, so Start has run before any assertion.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MainTests : Play {
	[Fact]
	public void CheckPointIsKeptAndTheNextPlayStartsThere () {
		// PlayerPrefs outlive Player.Load, so the checkpoint saved here is where the second
		// PlayMain starts: the character at x -100, the camera clamped to -139..-86 and its rig 2
		// units ahead at -98.
		PlayMain ("touch MainChar CheckPoint1");
		Assert.Equal (1, PlayerPrefs.GetInt ("CheckPoint"));
		PlayMain ();
		Assert.Equal (-100, Obj ("MainChar").transform.position.x);
		Assert.Equal (-139, Get<MyCamera> ("Camera").clampMin);
		Assert.Equal (-86, Get<MyCamera> ("Camera").clampMax);
		Assert.Equal (-98, Obj ("CameraRig").transform.position.x);
	}

	[Fact]
	public void TeleportPortalsAndSwitchMoveTheCharacterAndOpenTheDoor () {
		PlayMain ("touch MainChar Teleport");
		Assert.True (Active ("X"));
		// A jump on the portal is what moves the character, and the X prompt hides again once the
		// character leaves the portal.
		Run ("click MainChar Jump", "leave MainChar Teleport");
		Assert.Equal (new Vector3 (40, 5, 0), Obj ("MainChar").transform.position);
		Assert.False (Active ("X"));
		Run ("touch MainChar Switch", "click MainChar Jump");
		Assert.True (Obj ("Switch").transform.GetChild (2).gameObject.activeSelf);
		Assert.True (Get<Animator> ("Door").GetCurrentAnimatorStateInfo (0).IsName ("Open"));
		// Map3 and Map1 each move the character and reset the camera clamp: Map3 to x -100 with
		// the same -139 minimum as checkpoint 1, and Map1 back to 0 with the -60..60 range.
		Run ("leave MainChar Switch", "touch MainChar Map3");
		Assert.Equal (-100, Obj ("MainChar").transform.position.x);
		Assert.Equal (-139, Char.myCam.clampMin);
		Run ("touch MainChar Map1");
		Assert.Equal (0, Obj ("MainChar").transform.position.x);
		Assert.Equal (-60, Char.myCam.clampMin);
		Assert.Equal (60, Char.myCam.clampMax);
	}

	[Fact]
	public void CharacterRunsJumpsAndClimbsWithTheCameraFollowing () {
		// Ten frames with RightArrow held bring the character to x 1, which is 0.1 a frame.
		PlayMain ("press RightArrow", "frames 10");
		Transform t = Obj ("MainChar").transform;
		Animator anim = CharAnimator;
		Assert.Equal (1, t.position.x, 3);
		Assert.True (anim.GetBool (Animator.StringToHash ("Run")));
		// The frame after the release adds nothing, then five frames of SetLeft take the character
		// back 0.5 to x 0.5 and flip its scale. The rig sits at 0.5 - 2 = -1.5, 2 units ahead on
		// the side it now faces, just as -100 gave -98 at the checkpoint.
		Run ("release RightArrow", "frames 1", "click MainChar SetLeft", "frames 5");
		Assert.Equal (0.5f, t.position.x, 3);
		Assert.Equal (-1, t.localScale.x);
		Assert.Equal (-1.5f, Obj ("CameraRig").transform.position.x, 3);
		Run ("click MainChar CancelRun", "click MainChar Jump");
		Assert.False (anim.GetBool (Animator.StringToHash ("Run")));
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("Jump"));
		// A jump sets the vertical velocity to exactly 300.
		Assert.Equal (300, Get<Rigidbody2D> ("MainChar").velocity.y);
		// Jumping on a ladder switches to climbing: the down button replaces the shoot button and
		// five frames raise the character to y 0.5. Cancelling and leaving bring the shoot button
		// back and put the body under physics again.
		Run ("touch MainChar Ladder", "click MainChar Jump", "frames 5");
		Assert.True (Active ("DownBtn"));
		Assert.False (Active ("ShootBtn"));
		Assert.True (anim.GetCurrentAnimatorStateInfo (0).IsName ("Ladder"));
		Assert.Equal (0.5f, t.position.y, 3);
		Run ("click MainChar CancelLader", "leave MainChar Ladder");
		Assert.True (Active ("ShootBtn"));
		Assert.False (Get<Rigidbody2D> ("MainChar").isKinematic);
	}

	[Fact]
	public void CameraStaysWithinItsBounds () {
		// Moving 100 either way leaves the rig on the clamp at 60 or -60, not at the character's x
		// plus or minus 2.
		PlayMain ("move MainChar 100 0", "frames 1");
		Assert.Equal (60, Obj ("CameraRig").transform.position.x);
		Run ("move MainChar -100 0", "frames 1");
		Assert.Equal (-60, Obj ("CameraRig").transform.position.x);
	}

	[Fact]
	public void NPCsWalkTurnGetHitAndDieOnce () {
		PlayMain ("frames 60");
		Transform walker = Obj ("Walker").transform;
		Assert.True (walker.position.x > 4);
		Run ("frames 600");
		// The bound is 3 + 0.02 x 662 - 1 = 15.24: the walker starts at x 3 and 662 frames have
		// been played. Staying under it after first passing 4 takes a turn back, if 0.02 a frame
		// is its pace.
		Assert.True (walker.position.x < 3 + 0.02f * 662 - 1);
		NPC scientist = Get<NPC> ("Scientist");
		// The first hit leaves life at 1, counts one injury and shows the splat. The second hit
		// and Die 3 bring life to -1, the value Play.Dead checks, and count one kill, with the
		// part hidden and the collider off.
		scientist.Hit (1, 2);
		Assert.Equal (1, scientist.life);
		Assert.Equal (1, Stats.injured);
		Assert.True (Active ("Splat"));
		scientist.Hit (1, 2);
		Run ("click Scientist Die 3");
		Assert.True (Dead ("Scientist"));
		Assert.Equal (1, Stats.killed);
		Assert.False (scientist.transform.GetChild (0).GetChild (0).gameObject.activeSelf);
		Assert.False (scientist.GetComponent<BoxCollider2D> ().enabled);
		// The soldier's two death calls leave the kill count at 1, while its animator still plays
		// Die.
		Run ("click Soldier MissileDie", "click Soldier Die 3");
		Assert.Equal (1, Stats.killed);
		Assert.True (Obj ("Soldier").transform.GetChild (0).GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Die"));
		// SetMagnet 1 pulls the walker to within 2 units of MagnetPoint in 30 frames.
		Run ("click Walker SetMagnet 1", "frames 30");
		Assert.True (Vector2.Distance (walker.position, Obj ("MagnetPoint").transform.position) < 2);
	}

	[Fact]
	public void ShakeBreaksThoseWithinSixAndCountsThem () {
		// With the character at x 45, one shake breaks the car and the crops, leaves the police
		// car whole, counts 2 objects and plays the missile sound and the rig's Shake state.
		string output = PlayMain ("move MainChar 45 0", "frames 1", "click Camera Shake 1");
		Assert.False (Obj ("Car").transform.GetChild (0).gameObject.activeSelf);
		Assert.True (Obj ("Crops").transform.GetChild (1).gameObject.activeSelf);
		Assert.True (Obj ("PoliceCar").transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal (2, Stats.objects);
		Assert.Contains ("sound missile", output);
		Assert.True (Get<Animator> ("CameraRig").GetCurrentAnimatorStateInfo (0).IsName ("Shake"));
	}

	[Fact]
	public void PauseStopsTimeAndMainMenuKeepsTheStats () {
		// With the time scale at 0, Frame gives a delta time of 0 and skips FixedUpdate, so the
		// walker killed at x 3 stays there through 30 paused frames.
		PlayMain ("click Walker Die 3", "click Pause SetPause", "frames 30");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("PausePanel"));
		Assert.Equal (3, Obj ("Walker").transform.position.x, 1);
		Assert.Contains ("open www.studio.example", Run ("click Pause Continue", "click Pause MoreGames"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Active ("PausePanel"));
		// MainMenu restores the time scale and saves the kills and an end flag, which the menu's
		// result screen reads. The scene changes only on the next frame, because LoadScene just
		// sets Player.pending and Frame loads it after everything else.
		Run ("click Pause SetPause", "click Pause MainMenu");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("killed"));
		Assert.Equal (1, PlayerPrefs.GetInt ("end"));
		Assert.Contains ("scene Menu", Run ("frames 1"));
	}

	[Fact]
	public void TheStartPlaysTypedCommands () {
		// Program.Main reads Console.In, so the script is swapped in and the real input is put
		// back in finally even if Main throws. The lines mix good commands with an out-of-range
		// frame count, a comma decimal, and an unknown message, command, object and key, and
		// exactly two usage messages must appear.
		TextReader input = Console.In;
		Console.SetIn (new StringReader ("frames 1\nframes 99999999999\nclick GUI SetHash 0,125\nclick GUI Nope\nclick GUI Play\nframes 2\nshow BulletText\ndance\nclick Nobody Jump\npress Banana\n"));
		string output;
		try {
			output = Capture (Program.Main);
		} finally {
			Console.SetIn (input);
		}
		// Main opens on the Menu scene, and the script's Play click then loads Main.
		Assert.StartsWith ("scene Menu", output);
		Assert.Contains ("scene Main", output);
		Assert.Contains ("BulletText active", output);
		Assert.Contains ("unknown command: dance", output);
		Assert.Contains ("no active object: Nobody", output);
		Assert.Contains ("unknown key: Banana", output);
		Assert.Contains ("SendMessage Nope has no receiver!", output);
		Assert.Equal (2, output.Split ("usage:").Length - 1);
	}
}
