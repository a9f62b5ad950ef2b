/*
 * Exercises each weapon and vehicle of the Main scene through the same command reader. It covers
 * the weapon bar, ammunition and bought levels, the kamikaze, the steerable rocket, plasma, gel,
 * the sentry box, the drone, the mine, the power glove, the satellite, the mech, the bike, the
 * jetpack and the shot-down jet. A weapon is chosen by SetHash with slot n given as n x 0.125, the
 * same value the character's Weapon animator float takes. ShootDown and ShootUp stand for pressing
 * and releasing fire, and the frame counts are timings at Time's fixed 1/60 of a second a frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : Play {
	/// <summary>
	/// Invariant culture keeps the decimal point whatever the machine's culture, so the reader
	/// parses the same value on every machine.
	/// </summary>
	static string Weapon (float hash) {
		return "click MainChar SetHash " + hash.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Child 0 of the character is its body, and the blasts and the rocket's return below check
	/// whether it is shown.
	/// </summary>
	static bool BodyShown { get { return Obj ("MainChar").transform.GetChild (0).gameObject.activeSelf; } }

	[Fact]
	public void WeaponBarShowsSelectsAndHidesAgain () {
		// With empty PlayerPrefs, Wpn2 is fully transparent and ignores clicks, while Wpn1 is
		// drawn white.
		PlayMain ("click MainChar EnableWpns", "frames 1");
		Assert.True (Active ("WeaponBar"));
		Assert.Equal (new Color (0, 0, 0, 0), Get<Image> ("Wpn2").color);
		Assert.False (Get<Image> ("Wpn2").raycastTarget);
		Assert.Equal (Color.white, Get<Image> ("Wpn1").color);
		// Selecting slot 2 with the matching 0.25 marks Wpn2 and Current2 and shows its 10 rounds.
		Run (Weapon (0.25f), "click MainChar SetSelection 2");
		Assert.True (Obj ("Wpn2").transform.GetChild (1).gameObject.activeSelf);
		Assert.False (Obj ("Wpn0").transform.GetChild (1).gameObject.activeSelf);
		Assert.True (Active ("Current2"));
		Assert.False (Active ("Current0"));
		Assert.Equal ("10", TextOf ("BulletText"));
		// The Alpha2 key picks slot 1 and sets the Weapon float to 1 x 0.125.
		Run ("press Alpha2", "frames 1", "release Alpha2");
		Assert.Equal (0.125f, CharAnimator.GetFloat (Animator.StringToHash ("Weapon")));
		Assert.True (Active ("Current1"));
		// Left alone, the bar starts its HideWpns animation within these 280 frames and is gone 30
		// frames later.
		Run ("frames 280");
		Assert.True (Get<Animator> ("WeaponBar").GetCurrentAnimatorStateInfo (0).IsName ("HideWpns"));
		Run ("frames 30");
		Assert.False (Active ("WeaponBar"));
	}

	[Fact]
	public void AmmoScalesWithTheBoughtLevelAndBoughtWeaponsStayVisible () {
		// The gel cannon at level 3 starts with 30 rounds. The satellite key, trailing space
		// included, has to match the game's PlayerPrefs name for slot 8 to show as bought.
		PlayerPrefs.SetInt ("GEL CANNON", 3);
		PlayerPrefs.SetInt ("SATELITE BEAM ", 1);
		PlayMain ("click MainChar EnableWpns", "frames 1", Weapon (0.375f), "click MainChar SetSelection 3");
		Assert.Equal ("30", TextOf ("BulletText"));
		Assert.Equal (Color.white, Get<Image> ("Wpn3").color);
		Assert.Equal (Color.white, Obj ("Wpn8").transform.GetChild (0).GetComponent<Image> ().color);
		Assert.Equal (new Color (0, 0, 0, 0), Get<Image> ("Wpn7").color);
		// Firing the satellite leaves 0 rounds, and the empty count shows in red until another
		// slot is selected.
		Run (Weapon (1), "click MainChar ShootDown");
		Assert.Equal ("0", TextOf ("BulletText"));
		Assert.Equal (Color.red, Get<Text> ("BulletText").color);
		Run ("click MainChar SetSelection 3");
		Assert.Equal (Color.white, Get<Text> ("BulletText").color);
	}

	[Fact]
	public void KamikazeBlowsUpTheCharacterAndReturnsToTheMenu () {
		// Space with no weapon chosen plays the kamikaze sound and puts the kamikaze in the scene.
		string output = PlayMain ("press Space", "frames 1", "release Space", "frames 1");
		Assert.Contains ("sound kamikaze", output);
		Assert.True (Active ("Kamikaze"));
		// The explosion hides and disables the character, shakes the camera, and kills the walker
		// but not the scientist. ReturnMainMenu then saves the kill and the end flag, and Menu
		// loads on the next frame.
		Run ("click Kamikaze Explode");
		Assert.False (BodyShown);
		Assert.False (Char.enabled);
		Assert.True (Get<Animator> ("CameraRig").GetCurrentAnimatorStateInfo (0).IsName ("Shake"));
		Assert.True (Dead ("Walker"));
		Assert.False (Dead ("Scientist"));
		Run ("click Kamikaze ReturnMainMenu");
		Assert.Equal (1, PlayerPrefs.GetInt ("killed"));
		Assert.Equal (1, PlayerPrefs.GetInt ("end"));
		Assert.Contains ("scene Menu", Run ("frames 1"));
	}

	[Theory]
	[InlineData (5, false)]
	[InlineData (4.99f, true)]
	public void KamikazeKillsOnlyWithinFiveUnits (float x, bool dies) {
		// Kill spares the scientist at x 5 and kills it at 4.99, so the reach stops just short of
		// 5.
		PlayMain ("click MainChar ShootDown", "frames 1", "move Scientist " + x.ToString (System.Globalization.CultureInfo.InvariantCulture) + " 0", "click Kamikaze Kill");
		Assert.Equal (dies, Dead ("Scientist"));
	}

	[Fact]
	public void RocketIsAimedSteeredKillsOnItsWayExplodesAndTheCameraComesBack () {
		// The first ShootDown swaps the hand for the bazooka, and ten frames of LeftArrow then
		// tilt the launcher by 10 degrees, one degree a frame.
		PlayMain (Weapon (0.125f), "click MainChar ShootDown", "frames 1");
		Assert.True (Active ("Bazooka"));
		Assert.False (Active ("Hand"));
		Run ("press LeftArrow", "frames 10", "release LeftArrow");
		Assert.Equal (10, Obj ("Launcher").transform.rotation.eulerAngles.z, 3);
		// Firing detaches the missile from the launcher, points the camera at it and leaves 2
		// rounds.
		Assert.Contains ("sound missile", Run ("click MainChar ShootDown"));
		Transform missile = Obj ("Missile").transform;
		Assert.Null (missile.parent);
		Assert.Same (missile, Char.myCam.target);
		Assert.Equal ("2", TextOf ("BulletText"));
		// The missile passes x 4 within 30 frames and keeps going after killing the walker, whose
		// collider is turned off.
		Run ("frames 30", "touch Missile Walker");
		Assert.True (missile.position.x > 4);
		Assert.Equal (1, Stats.killed);
		Assert.False (Get<BoxCollider2D> ("Walker").enabled);
		float angle = missile.rotation.eulerAngles.z;
		// Steering runs at the same pace as aiming: ten frames of SetLeft add 10 degrees.
		Run ("click Missile SetLeft", "frames 10", "click Missile Cancel");
		Assert.Equal (angle + 10, missile.rotation.eulerAngles.z, 2);
		// Hitting the car breaks it, shakes the camera and disables the missile. 62 frames later
		// the missile is back in the launcher, the camera is on the character, guiding is off and
		// the body is shown.
		Run ("move Missile 44 1", "frames 1", "bump Missile Car");
		Assert.True (Obj ("Car").transform.GetChild (1).gameObject.activeSelf);
		Assert.True (Get<Animator> ("CameraRig").GetCurrentAnimatorStateInfo (0).IsName ("Shake"));
		Assert.False (Get<Missile> ("Missile").enabled);
		Run ("frames 62");
		Assert.Same (Obj ("Launcher").transform, missile.parent);
		Assert.Same (Obj ("MainChar").transform, Char.myCam.target);
		Assert.False (Char.guiding);
		Assert.True (BodyShown);
		// Aiming left for one frame and firing again sends the missile past -4 in 30 frames, with
		// the rig 2 units ahead of it at the missile's x - 2.
		Run ("press LeftArrow", "frames 1", "release LeftArrow", "click MainChar ShootDown", "frames 1", "click MainChar ShootDown", "frames 30");
		Assert.True (missile.position.x < -4);
		Assert.Equal (missile.position.x - 2, Obj ("CameraRig").transform.position.x, 3);
	}

	/// <summary>
	/// The distances sit either side of 4. At 3.9 the character is blown up and hidden, and Menu
	/// loads between 170 and 182 frames later. At 4.1 the character stays and no load comes.
	/// </summary>
	[Theory]
	[InlineData (3.9f, true)]
	[InlineData (4.1f, false)]
	public void RocketExplodingNearTheCharacterBlowsItUpAndReturnsToTheMenu (float distance, bool blown) {
		string x = distance.ToString (System.Globalization.CultureInfo.InvariantCulture);
		PlayMain (Weapon (0.125f), "click MainChar ShootDown", "frames 1", "click MainChar ShootDown", "frames 1", "move Missile " + x + " 0", "bump Missile Ground");
		Assert.Equal (blown, Active ("Blown"));
		Assert.Equal (!blown, BodyShown);
		string output = Run ("frames 170");
		Assert.DoesNotContain ("scene Menu", output);
		Assert.Equal (blown, Run ("frames 12").Contains ("scene Menu"));
	}

	[Fact]
	public void PlasmaChargesAndItsBoltHitsHarderTheLongerItIsHeld () {
		// Holding fire for 150 frames charges the shot: the bolt deals 2, kills the walker and
		// disappears on impact. An uncharged bolt fired left adds no kill on the dead walker and
		// only brings the scientist to life 1, raising the injury count to 2.
		PlayMain (Weapon (0.25f), "click MainChar ShootDown", "frames 150", "click MainChar ShootUp", "frames 10");
		Assert.True (Active ("Orb0"));
		Assert.Equal (2, Get<Shoot> ("Bolt1").damage);
		Assert.Equal ("9", TextOf ("BulletText"));
		Assert.True (Obj ("Bolt1").transform.position.x > Obj ("PlasmaMuzzle").transform.position.x + 2);
		Run ("touch Bolt1 Walker");
		Assert.True (Dead ("Walker"));
		Assert.False (Active ("Bolt1"));
		Run ("press LeftArrow", "frames 1", "release LeftArrow", "click MainChar ShootDown", "click MainChar ShootUp", "frames 10");
		Assert.True (Obj ("Bolt2").transform.position.x < Obj ("PlasmaMuzzle").transform.position.x - 2);
		Run ("touch Bolt2 Walker");
		Assert.Equal (1, Stats.killed);
		Run ("touch Bolt2 Scientist");
		Assert.Equal (1, Get<NPC> ("Scientist").life);
		Assert.Equal (2, Stats.injured);
	}

	[Fact]
	public void GelCannonThrowsABlob () {
		PlayMain (Weapon (0.375f), "click MainChar ShootDown");
		// The blob leaves from the muzzle's position, unparented, with velocity (500, 100) and 9
		// rounds left.
		Assert.Equal (new Vector2 (500, 100), Get<Rigidbody2D> ("Gel1").velocity);
		Assert.Equal (Obj ("GelMuzzle").transform.position, Obj ("Gel1").transform.position);
		Assert.Null (Obj ("Gel1").transform.parent);
		Assert.Equal ("9", TextOf ("BulletText"));
	}

	[Fact]
	public void SentryGunThrowsABox () {
		PlayMain ("click MainChar SetLeft", "frames 1", "click MainChar CancelRun", Weapon (0.5f), "click MainChar ShootDown");
		// Facing left flips the box's throw to (-150, 200) and leaves 4 rounds.
		Assert.Equal (new Vector2 (-150, 200), Get<Rigidbody2D> ("SentryBox1").velocity);
		Assert.Equal ("4", TextOf ("BulletText"));
	}

	[Fact]
	public void DroneIsSentOut () {
		// Launching the drone leaves 0 rounds.
		PlayMain (Weapon (0.625f), "click MainChar ShootDown");
		Assert.True (Active ("Drone"));
		Assert.Equal ("0", TextOf ("BulletText"));
	}

	[Fact]
	public void MineGoesOffUnderAnNPCAndKillsThoseWithinSix () {
		// Two ShootDowns lay Mine0 and Mine1. The walker touching Mine0 sets it off, killing the
		// walker and the scientist but not the space scientist and adding 2 to minecounter. Mine1
		// stays and 1 round is left.
		PlayMain (Weapon (0.75f), "click MainChar ShootDown", "click MainChar ShootDown", "touch Walker Mine0");
		Assert.True (Active ("Mine1"));
		Assert.False (Active ("Mine0"));
		Assert.True (Dead ("Walker"));
		Assert.True (Dead ("Scientist"));
		Assert.False (Dead ("SpaceScientist"));
		Assert.Equal (2, NPC.minecounter);
		Assert.Equal ("1", TextOf ("BulletText"));
	}

	[Fact]
	public void PowerGlovePullsNPCsWithinFiveWhileHeld () {
		// After 30 frames held, the field has caught the walker but not the scientist and drawn it
		// within 1.5 of MagnetPoint. Ammo reads 19 then and 18 after 60 more frames.
		PlayMain (Weapon (0.875f), "click MainChar ShootDown", "frames 30");
		Assert.True (Active ("MagnetField"));
		Assert.True (Get<NPC> ("Walker").magnet);
		Assert.False (Get<NPC> ("Scientist").magnet);
		Assert.True (Vector2.Distance (Obj ("Walker").transform.position, Obj ("MagnetPoint").transform.position) < 1.5f);
		Assert.Equal ("19", TextOf ("BulletText"));
		Run ("frames 60");
		Assert.Equal ("18", TextOf ("BulletText"));
		// Releasing ends the pull within 61 frames. With initialBullets[7], the glove's slot, set
		// to 1, the next hold runs the ammo to 0 and the walker is not left caught.
		Run ("click MainChar ShootUp", "frames 61");
		Assert.False (Active ("MagnetField"));
		Assert.False (Get<NPC> ("Walker").magnet);
		Char.initialBullets[7] = 1;
		Run ("click MainChar ShootDown", "frames 61");
		Assert.Equal ("0", TextOf ("BulletText"));
		Assert.False (Get<NPC> ("Walker").magnet);
	}

	[Fact]
	public void SatelliteTargetMovesAndStrikes () {
		// The target moves one unit a frame, reaching 20 after 20 frames of RightArrow, and Space
		// calls the strike with the character left waiting on it.
		PlayMain (Weapon (1), "click MainChar ShootDown", "press RightArrow", "frames 20", "release RightArrow");
		Assert.Equal (20, Obj ("Satellite").transform.localPosition.x);
		Run ("press Space", "frames 1", "release Space");
		Assert.True (Active ("Earth"));
		Assert.True (Char.waitSat);
		Run ("click Camera Shake 8");
		Assert.True (Get<Animator> ("CameraRig").GetCurrentAnimatorStateInfo (0).IsName ("Shake"));
	}

	[Fact]
	public void MechIsBoardedWalkedStompsAndIsLeft () {
		// Touching the mech shows its prompt, and Jump boards it, parenting the character to
		// MechBody and turning the camera to the mech.
		PlayMain ("move MainChar 20 0", "touch MainChar Mech");
		Assert.True (Active ("MechPrompt"));
		Run ("click MainChar Jump", "frames 1");
		Assert.Same (Obj ("MechBody").transform, Obj ("MainChar").transform.parent);
		Assert.True (Get<Mech> ("Mech").enabled);
		Assert.Same (Obj ("Mech").transform, Char.myCam.target);
		// Ten frames of Right move the mech 0.5, 0.05 a frame, and a jump after landing sets the
		// vertical speed to 600. A stomp kills a walker placed at x 21 and counts one kill, and a
		// second stomp counts nothing more. Space then leaves the mech and the prompt comes back.
		Run ("bump Mech Ground", "click Mech Right", "frames 10", "click Mech Cancel", "click Mech Jump");
		Assert.Equal (20.5f, Obj ("Mech").transform.position.x, 3);
		Assert.Equal (600, Get<Rigidbody2D> ("Mech").velocity.y);
		Run ("move Walker 21 0", "click MechBody StepKill");
		Assert.True (Dead ("Walker"));
		Assert.Equal (1, Stats.killed);
		Run ("click MechBody StepKill");
		Assert.Equal (1, Stats.killed);
		Run ("press Space", "frames 1", "release Space");
		Assert.Null (Obj ("MainChar").transform.parent);
		Assert.False (Get<Mech> ("Mech").enabled);
		Assert.True (Active ("MechPrompt"));
	}

	[Fact]
	public void BikeIsRiddenLeftAndRightAndRunsNPCsOverOnlyWhileRidden () {
		// The bike harms no one until it is ridden. Boarding plays its sound, seats the character
		// and disables the character's script, and three frames riding right reach speed 15.
		// DetachBike undoes the seat, the disabled script and the riding flag.
		PlayMain ("touch Bike Walker");
		Assert.False (Dead ("Walker"));
		Assert.Contains ("sound bike", Run ("move MainChar 25 0", "touch MainChar Bike", "click MainChar Jump"));
		Assert.Same (Obj ("Seat").transform, Obj ("MainChar").transform.parent);
		Assert.False (Char.enabled);
		Run ("click MainChar SetBikeRight", "frames 3");
		Assert.Equal (15, Get<Rigidbody2D> ("Bike").velocity.x);
		Run ("click MainChar SetBikeLeft", "frames 1", "click MainChar CancelBike");
		Assert.Equal (-1, Obj ("Bike").transform.localScale.x);
		Run ("touch Bike Walker");
		Assert.True (Dead ("Walker"));
		Run ("click MainChar DetachBike");
		Assert.Null (Obj ("MainChar").transform.parent);
		Assert.True (Char.enabled);
		Assert.False (Get<Bike> ("Bike").riding);
	}

	[Fact]
	public void JetpackLiftsDrainsTheBatteryAndStopsOnLanding () {
		// Sixty frames of thrust drain the battery from 1 to 0.97, 0.0005 a frame if steady, at an
		// upward speed of 600. Landing turns the jetpack off and hides the battery.
		PlayMain ("click MainChar JetPackDown", "frames 60");
		Assert.Equal (0.97f, Get<Slider> ("JetPackBattery").value, 3);
		Assert.Equal (600, Get<Rigidbody2D> ("MainChar").velocity.y);
		Run ("bump MainChar Ground");
		Assert.False (Char.jetpack);
		Assert.False (Active ("JetPackBattery"));
		// Pressing and releasing at once leaves the jetpack off. With 0.0004 left, less than one
		// frame's drain, it runs out in the first frame, and a new press with the battery empty
		// does not start it.
		Run ("click MainChar JetPackDown", "click MainChar JetPackUp");
		Assert.False (Char.jetpack);
		Char.jetPackBattery.value = 0.0004f;
		Run ("click MainChar JetPackDown", "frames 1");
		Assert.False (Char.jetpack);
		Run ("click MainChar JetPackDown");
		Assert.False (Char.jetpack);
	}

	[Fact]
	public void HitJetFallsApartAndItsCrashKillsWithinFive () {
		// The missile hitting the jet at (29, 8) frees its wing to physics, stops its animator and
		// moves the camera to the jet. The crash kills a walker placed at (30, 4) but not the
		// scientist, and 122 frames later the camera and the missile are back.
		PlayMain (Weapon (0.125f), "click MainChar ShootDown", "frames 1", "click MainChar ShootDown", "move Missile 29 8", "frames 1", "bump Missile Jet");
		Assert.False (Get<Rigidbody2D> ("JetWingL").isKinematic);
		Assert.False (Get<Animator> ("JetGroup").enabled);
		Assert.Same (Obj ("Jet").transform, Char.myCam.target);
		Run ("move Walker 30 4", "bump Jet Ground");
		Assert.True (Active ("Fire"));
		Assert.True (Dead ("Walker"));
		Assert.False (Dead ("Scientist"));
		Run ("frames 122");
		Assert.Same (Obj ("MainChar").transform, Char.myCam.target);
		Assert.Same (Obj ("Launcher").transform, Obj ("Missile").transform.parent);
	}
}
