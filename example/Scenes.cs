/*
 * Builds the two scenes in code, which Register hands to Player as "Menu" and "Main". Each builder
 * makes objects with Obj and attaches components with Add. It then fills the scripts' public
 * fields with the objects just made, so every reference a script reads is set during the build.
 * Each scene makes its own Sounds tree through MakeSounds and passes it to the scripts that take
 * one. Some wiring goes by child index, so the order in which children are created under a parent
 * matters.
 */
using UnityEngine;
using UnityEngine.UI;

// Builds the game's two scenes in code from the real classes of src/, with the objects, children,
// tags and field values that the scripts look up, as Unity's scene files would. Art is a blank
// placeholder sprite with a name.
public static class Scenes {

	/// <summary>
	/// The order is the weapon index. It sets the number of shop cells, weapon bar slots and
	/// wpnLevel entries, and it lines up by position with weaponTexts and initialBullets.
	/// </summary>
	public static readonly string[] weapons = { "KAMIKAZE BOMB", "ROCKET LAUNCHER", "ASSAULT GUN", "GEL CANNON", "SENTRY GUN", "DRONE", "MINE", "POWER GLOVE", "SATELITE BEAM " };

	/// <summary>
	/// One text per weapon, in the same order; BuildMenu reads it with the weapon index, so it
	/// needs at least as many entries as weapons.
	/// </summary>
	static readonly string[] weaponTexts = {
		"Blow yourself up and take everyone near you along.",
		"Fire a rocket and steer it to its target.",
		"Charge a plasma bolt; the longer you hold, the harder it hits.",
		"Throw sticky gel blobs.",
		"Drop a sentry box that shoots for you.",
		"Send out a drone that hunts on its own.",
		"Lay mines that go off under the enemy.",
		"Pull everyone near you to your hand.",
		"Call a strike from orbit on the target you move."
	};

	/// <summary>
	/// One row is built under Items for each entry, 32 in all, and Mission gets the whole array.
	/// </summary>
	static readonly string[] missions = {
		"Kill an enemy with a rocket", "Kill an enemy with the kamikaze bomb", "Run over an enemy with the bike",
		"Destroy 3 objects", "Blow up the car and yourself with a rocket", "Kill 5 enemies with one rocket",
		"Kill the guy in the red shirt", "Kill 2 enemies with one mine", "Stomp an enemy with the mech",
		"Destroy 4 crops", "Kill 4 enemies with the kamikaze bomb", "Kill 10 scientists",
		"Destroy the police car", "Kill 3 enemies with the drone", "Shoot down the jet",
		"Kill 6 enemies and destroy 6 objects", "Destroy the blender", "Destroy 8 floating platforms",
		"Kill 16 space scientists and destroy 2 fire powers", "Kill 8 with mines and 4 with the sentry gun", "Kill 14 mutants or cyborgs",
		"Destroy something with the satellite beam", "Destroy 6 gates", "Kill 10 soldiers",
		"Hit yourself with the satellite beam", "Pull 10 enemies with the power glove", "Explore the city",
		"Kill 5 enemies with rockets", "Run over 20 enemies with the bike", "Kill 3 enemies with a falling jet",
		"Stomp 10 soldiers with the mech", "Kill 34 people in the city"
	};

	/// <summary>
	/// MakeAvatar assigns Avatar's part fields by these indexes (0 is Head, 11 is ForearmL), and
	/// BuildMain reads the sprite renderers back in the same order, so reordering the array means
	/// changing both.
	/// </summary>
	static readonly string[] parts = { "Head", "Torso", "ThighR", "ThighL", "FootL", "FootR", "Arm", "ArmBack", "Hand", "HandBack", "ForearmR", "ForearmL" };

	public static void Register () {
		Player.AddScene ("Menu", BuildMenu);
		Player.AddScene ("Main", BuildMain);
	}

	/// <summary>
	/// The parent is set before the local position, so x and y are relative to the parent. The
	/// stub's parent setter keeps the world position, so the reverse order would make them world
	/// coordinates. Without a tag the object keeps the default one.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, bool active = true, string tag = null) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3 (x, y, 0);
		o.SetActive (active);
		if (tag != null) o.tag = tag;
		return o;
	}

	static T Add<T> (GameObject o) where T : Component, new () {
		return o.AddComponent<T> ();
	}

	static Text Txt (string name, Transform parent) {
		return Add<Text> (Obj (name, parent));
	}

	static T Trigger<T> (GameObject o) where T : Collider2D, new () {
		T c = Add<T> (o);
		c.isTrigger = true;
		return c;
	}

	/// <summary>
	/// Names count up from 0: Sprites("head", 3) gives head0, head1 and head2.
	/// </summary>
	static Sprite[] Sprites (string part, int count) {
		Sprite[] s = new Sprite[count];
		for (int i = 0; i < count; i++) s[i] = new Sprite (part + i);
		return s;
	}

	/// <summary>
	/// The seven children come in a fixed order. GetChild(2) is therefore "missile", which gets a
	/// "flight" child, and GetChild(6) is "slice", which gets slice0 to slice5. Sounds itself is
	/// added only after all of them exist.
	/// </summary>
	static Sounds MakeSounds () {
		GameObject s = Obj ("Sounds");
		foreach (string n in new[] { "click", "unlock", "missile", "kamikaze", "bike", "shoot", "slice" }) Add<AudioSource> (Obj (n, s.transform));
		Add<AudioSource> (Obj ("flight", s.transform.GetChild (2)));
		for (int i = 0; i < 6; i++) Add<AudioSource> (Obj ("slice" + i, s.transform.GetChild (6)));
		return Add<Sounds> (s);
	}

	/// <summary>
	/// Menu parts get a UI Image and in-game parts a SpriteRenderer; the Avatar script goes on
	/// holder, which need not be the parts' parent.
	/// </summary>
	static Avatar MakeAvatar (GameObject holder, Transform partParent, bool menu, Sounds sounds) {
		Transform[] t = new Transform[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			GameObject p = Obj (parts[i], partParent);
			if (menu) Add<Image> (p); else Add<SpriteRenderer> (p);
			t[i] = p.transform;
		}
		Avatar a = Add<Avatar> (holder);
		a.menu = menu;
		a.sounds = sounds;
		a.head = Sprites ("head", 3);
		a.corpo = Sprites ("body", 2);
		a.forearm = Sprites ("forearm", 2);
		a.arm = Sprites ("arm", 2);
		a.hand = Sprites ("hand", 2);
		a.handBack = Sprites ("handBack", 2);
		a.armBack = Sprites ("armBack", 2);
		a.coxa = Sprites ("thigh", 2);
		a.foot = Sprites ("foot", 2);
		a.headObj = t[0]; a.bodyObj = t[1]; a.coxaRObj = t[2]; a.coxaLObj = t[3]; a.footLObj = t[4]; a.footRObj = t[5];
		a.armObj = t[6]; a.armBackObj = t[7]; a.handObj = t[8]; a.handBackObj = t[9]; a.foreArmRObj = t[10]; a.foreArmLObj = t[11];
		return a;
	}

	/// <summary>
	/// Only Money and StartScreen start active; the upgrade panel, character preview, end screen
	/// and mission list are built hidden.
	/// </summary>
	static void BuildMenu () {
		Sounds sounds = MakeSounds ();
		GameObject gui = Obj ("GUI");
		GUIManager g = Add<GUIManager> (gui);
		g.sounds = sounds;
		g.moneyTxt = Txt ("Money", gui.transform);
		g.startScreen = Obj ("StartScreen", gui.transform).transform;

		Transform up = g.upgrade = Obj ("Upgrade", gui.transform, active: false).transform;
		// All cells share one title, description and price text, one UpgradeBtn and one Points
		// group.
		Text title = Txt ("Title", up), desc = Txt ("Description", up), price = Txt ("Price", up);
		Transform btn = Obj ("UpgradeBtn", up).transform;
		Transform points = Obj ("Points", up).transform;
		for (int i = 0; i < 3; i++) Add<Image> (Obj ("Point" + i, points)).color = Color.black;
		g.cells = Obj ("Cells", up).transform;
		for (int i = 0; i < weapons.Length; i++) {
			GameObject o = Obj ("Cell" + i, g.cells);
			Add<Image> (Obj ("Icon", o.transform)).color = Color.black;
			Cell c = Add<Cell> (o);
			c.title = weapons[i];
			c.description = weaponTexts[i];
			// Prices grow with the index: cell 2 gets 500+500=1000, 1500+1000=2500 and
			// 3000+2000=5000.
			c.price = new int[] { 500 + 250 * i, 1500 + 500 * i, 3000 + 1000 * i };
			c.index = i;
			c.points = points;
			c.titleTxt = title;
			c.descTxt = desc;
			c.priceTxt = price;
			c.guiman = g;
			c.upgradeBtn = btn;
		}

		g.character = Obj ("Character", gui.transform, active: false).transform;
		// Avatar goes on Character, while its Image parts sit under the Look child.
		MakeAvatar (g.character.gameObject, Obj ("Look", g.character).transform, true, sounds);

		Transform end = g.endScreen = Obj ("EndScreen", gui.transform, active: false).transform;
		Results r = Add<Results> (end.gameObject);
		r.guiman = g;
		r.moneyTxt = g.moneyTxt;
		r.killed = Txt ("Killed", end);
		r.injured = Txt ("Injured", end);
		r.objects = Txt ("Objects", end);
		r.objective = Txt ("Objective", end);
		r.incomeTxt = Txt ("Income", end);
		r.skipBtn = Obj ("Skip", end).transform;
		r.continueBtn = Obj ("Continue", end, active: false).transform;

		g.objectives = Obj ("Objectives", gui.transform, active: false).transform;
		Mission m = Add<Mission> (g.objectives.gameObject);
		m.description = missions;
		m.items = Obj ("Items", g.objectives).transform;
		// Each row's children are Text, Current and Done in that order, and the last two start
		// hidden.
		for (int i = 0; i < missions.Length; i++) {
			Transform row = Obj ("Row" + i, m.items).transform;
			Txt ("Text", row);
			Obj ("Current", row, active: false);
			Obj ("Done", row, active: false);
		}
	}

	/// <summary>
	/// The "NPC" tag is what Shoot checks before it calls Hit. magnet is the main character's
	/// MagnetPoint, stored in the mangetPoint field. The Look child holds the animator, a Body and
	/// two hidden Rigidbody2D parts.
	/// </summary>
	static NPC MakeNPC (string name, float x, Transform magnet, Sounds sounds) {
		GameObject o = Obj (name, null, x, 0, tag: "NPC");
		Add<BoxCollider2D> (o);
		Add<Rigidbody2D> (o);
		GameObject look = Obj ("Look", o.transform);
		Add<Animator> (look);
		Obj ("Body", look.transform);
		Transform ps = Obj ("Parts", look.transform).transform;
		for (int i = 0; i < 2; i++) Add<Rigidbody2D> (Obj ("Part" + i, ps, active: false));
		NPC n = Add<NPC> (o);
		n.life = 2;
		n.speed = 0.02f;
		n.splat = Obj ("Splat", o.transform, active: false).transform;
		n.sounds = sounds;
		n.mangetPoint = magnet;
		return n;
	}

	/// <summary>
	/// Intact shows and Broken is hidden; only the FloatPlatform's broken piece gets a Rigidbody2D.
	/// </summary>
	static void MakeBreakable (string name, float x) {
		GameObject o = Obj (name, null, x, 0, tag: "Break");
		Add<Breakable> (o);
		Add<BoxCollider2D> (o);
		Obj ("Intact", o.transform);
		GameObject broken = Obj ("Broken", o.transform, active: false);
		if (name == "FloatPlatform") Add<Rigidbody2D> (broken);
	}

	// Bolts, given the character that fires them, fly themselves across the NPCs' spacing in well
	// under a second; the others are thrown with a force.
	static Transform[] Thrown (string name, Transform shooter) {
		// Each kind gets three hidden copies; a bolt's Shoot moves it 15 units per second of game
		// time.
		Transform[] t = new Transform[3];
		for (int i = 0; i < 3; i++) {
			GameObject o = Obj (name + i, active: false);
			if (shooter != null) {
				Trigger<BoxCollider2D> (o);
				Shoot shoot = Add<Shoot> (o);
				shoot.speed = 15;
				shoot.mainChar = shooter;
			} else {
				Add<Rigidbody2D> (o);
			}
			t[i] = o.transform;
		}
		return t;
	}

	static void BuildMain () {
		Sounds sounds = MakeSounds ();
		GameObject session = Obj ("Session");
		SessionStats stats = Add<SessionStats> (session);
		stats.missionComplete = Obj ("MissionComplete", session.transform, active: false).transform;
		Add<MissionManager> (Obj ("MissionManager"));

		// The world.
		Add<BoxCollider2D> (Obj ("Ground", null, 0, -1, tag: "Ground"));
		Transform checkPoints = Obj ("CheckPoints").transform;
		for (int i = 0; i < 2; i++) {
			// CheckPoint0 stands at x 0 and CheckPoint1 at x -100; each index matches its place
			// under CheckPoints, which MainChar later receives.
			GameObject cp = Obj ("CheckPoint" + i, checkPoints, i == 0 ? 0 : -100, 0, tag: "CheckPoint");
			Trigger<BoxCollider2D> (cp);
			Add<CheckPoint> (cp).index = i;
		}
		Trigger<BoxCollider2D> (Obj ("Ladder", null, 5, 0, tag: "Lader"));
		GameObject tp = Obj ("Teleport", null, 10, 0, tag: "Teleport");
		Trigger<BoxCollider2D> (tp);
		Teleport teleport = Add<Teleport> (tp);
		// The exit at (40, 5) is a bare object with no collider; the hidden X child belongs to the
		// teleport itself.
		teleport.target = Obj ("TeleportExit", null, 40, 5).transform;
		teleport.x = Obj ("X", tp.transform, active: false).transform;
		GameObject sw = Obj ("Switch", null, 15, 0, tag: "Switch");
		Trigger<BoxCollider2D> (sw);
		GameObject door = Obj ("Door", null, 17, 0);
		// The door's animator starts in "Closed". The Switch gets the door as its target, and its
		// Base, Lever and hidden Prompt children follow.
		Add<Animator> (door).Play ("Closed");
		Add<Switch> (sw).target = door.transform;
		Obj ("Base", sw.transform);
		Obj ("Lever", sw.transform);
		Obj ("Prompt", sw.transform, active: false);
		GameObject map3 = Obj ("Map3", null, -58, 0, tag: "Map3");
		GameObject map1 = Obj ("Map1", null, -90, 0, tag: "Map1");
		foreach (GameObject portal in new[] { map3, map1 }) {
			Trigger<BoxCollider2D> (portal);
			Obj ("Frame", portal.transform);
			Obj ("Light", portal.transform);
			// The Arrival offsets land on the x of a checkpoint: Map3 at -58 plus -42 gives x
			// -100, and Map1 at -90 plus 90 gives x 0.
			Obj ("Arrival", portal.transform, portal == map3 ? -42 : 90, 0);
		}

		GameObject mech = Obj ("Mech", null, 20, 0, tag: "Mech");
		Mech mechScript = Add<Mech> (mech);
		// The Mech script starts disabled, and its body is kinematic, which in the stub makes
		// AddForce and AddTorque leave it unchanged.
		mechScript.enabled = false;
		mechScript.speed = 0.05f;
		mechScript.jumpForce = 600;
		Add<Rigidbody2D> (mech).isKinematic = true;
		Trigger<CircleCollider2D> (mech);
		GameObject mechBody = Obj ("MechBody", mech.transform);
		Add<Animator> (mechBody).Play ("Sleep");
		Add<MechAnimFunctions> (mechBody);
		Obj ("MechPrompt", mech.transform, active: false);

		GameObject bike = Obj ("Bike", null, 25, 0, tag: "Bike");
		Bike bikeScript = Add<Bike> (bike);
		bikeScript.enabled = false;
		bikeScript.speed = 5;
		Add<Animator> (bike).Play ("Sleep");
		Add<Rigidbody2D> (bike).isKinematic = true;
		Trigger<CircleCollider2D> (bike);
		Obj ("Seat", bike.transform);
		Obj ("BikePrompt", bike.transform, active: false);

		GameObject jetGroup = Obj ("JetGroup", null, 30, 8);
		Add<Animator> (jetGroup).Play ("Fly");
		// The jet is tagged "Break" like the breakables and has the same Intact and Broken
		// children, plus a hidden Fire; it sits under the animated JetGroup at (30, 8).
		GameObject jetObj = Obj ("Jet", jetGroup.transform, tag: "Break");
		Jet jet = Add<Jet> (jetObj);
		Add<BoxCollider2D> (jetObj);
		Obj ("Intact", jetObj.transform);
		Obj ("Broken", jetObj.transform, active: false);
		Obj ("Fire", jetObj.transform, active: false);
		Add<Rigidbody2D> (jetObj).isKinematic = true;
		Add<Rigidbody2D> (Obj ("JetWingL", jetGroup.transform, -1, 0)).isKinematic = true;
		Add<Rigidbody2D> (Obj ("JetWingR", jetGroup.transform, 1, 0)).isKinematic = true;

		// Three breakables stand at positive x and four at negative x, between 25 and 55 units
		// from the start.
		MakeBreakable ("Car", 45);
		MakeBreakable ("Crops", 50);
		MakeBreakable ("PoliceCar", 55);
		MakeBreakable ("Blender", -25);
		MakeBreakable ("FirePower", -30);
		MakeBreakable ("FloatPlatform", -35);
		MakeBreakable ("Gate", -40);

		// The character.
		GameObject mc = Obj ("MainChar", tag: "MainChar");
		MainChar m = Add<MainChar> (mc);
		Add<Rigidbody2D> (mc);
		Add<CircleCollider2D> (mc);
		GameObject body = Obj ("Body", mc.transform);
		Add<Animator> (body);
		// The avatar parts are the only children of Body, in parts order, which lets the loop
		// below read them back by index.
		Avatar avatar = MakeAvatar (mc, body.transform, false, sounds);
		m.part = new SpriteRenderer[parts.Length];
		for (int i = 0; i < parts.Length; i++) m.part[i] = body.transform.GetChild (i).GetComponent<SpriteRenderer> ();

		m.FX = Obj ("FX", mc.transform).transform;
		Kamikaze kamikaze = Add<Kamikaze> (Obj ("Kamikaze", m.FX, active: false));

		GameObject baz = Obj ("Bazooka", mc.transform, active: false);
		Add<Animator> (baz);
		m.bazooka = Add<Bazooka> (baz);
		m.bazooka.mainHand = avatar.handObj;
		// One Launcher transform serves as Bazooka's bazookaHand, MainChar's armR and, below, the
		// missile's myParent.
		Transform launcher = m.bazooka.bazookaHand = m.armR = Obj ("Launcher", baz.transform, 0.3f, 0.5f).transform;
		launcher.localScale = new Vector3 (0.1f, 0.1f, 1);
		// With the launcher at (0.3, 0.5) and scaled by 0.1, the missile's local (7.9, 0.87) puts
		// it at world (1.09, 0.587) while the character stands at the origin.
		GameObject mis = Obj ("Missile", launcher, 7.9f, 0.87f);
		mis.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 9.51f));
		Add<SpriteRenderer> (mis);
		Add<BoxCollider2D> (mis).enabled = false;
		Missile missile = Add<Missile> (mis);
		missile.enabled = false;
		missile.speed = 10;
		missile.mainChar = mc.transform;
		missile.explosion = Obj ("Explosion", mis.transform, active: false).transform;
		missile.myParent = launcher;
		missile.sounds = sounds;
		m.missile = mis.transform;

		Transform arm = Obj ("Arm", mc.transform, 0.2f, 0.6f).transform;
		Obj ("Blown", mc.transform, active: false);
		Add<Rigidbody2D> (Obj ("BlownPart", mc.transform, active: false));
		GameObject plasma = Obj ("PlasmaFX", arm, 0.5f, 0);
		Add<SpriteRenderer> (plasma).enabled = false;
		plasma.transform.localScale = Vector3.zero;
		for (int i = 0; i < 4; i++) Add<Animator> (Obj ("Orb" + i, plasma.transform, active: false));
		m.plasmaFX = plasma.transform;
		m.plasmaShoot = Obj ("PlasmaMuzzle", arm, 0.6f, 0).transform;
		m.buster = Obj ("GelMuzzle", arm, 0.6f, 0).transform;
		m.boxgunparent = Obj ("SentryMuzzle", arm, 0.6f, 0).transform;
		m.drone = Obj ("Drone", arm, 0, 1, active: false).transform;
		m.mineParent = Obj ("Mines", arm, 0, -0.6f, active: false).transform;
		// The three mines are tagged "Mine", and each is a trigger with a MineCollider, hidden
		// under the hidden Mines group.
		m.mine = new Transform[3];
		for (int i = 0; i < 3; i++) {
			GameObject mine = Obj ("Mine" + i, m.mineParent, 0, 0, active: false, tag: "Mine");
			Trigger<BoxCollider2D> (mine);
			Add<MineCollider> (mine);
			m.mine[i] = mine.transform;
		}
		m.magnetPoint = Obj ("MagnetPoint", arm, 1.5f, 0).transform;
		Obj ("MagnetField", m.magnetPoint, active: false);
		m.satObj = Obj ("Satellite", arm, active: false).transform;
		m.earth = Obj ("Earth", arm, active: false).transform;
		// Only bolts get the character as shooter; gel blobs and sentry boxes get a Rigidbody2D
		// instead.
		m.shoot = Thrown ("Bolt", mc.transform);
		m.glue = Thrown ("Gel", null);
		m.boxgun = Thrown ("SentryBox", null);

		m.speed = 0.1f;
		m.jumpForce = 300;
		m.jetPackforce = 10;
		// Starting ammunition by weapon index: ROCKET LAUNCHER gets 3 and POWER GLOVE 20.
		m.initialBullets = new int[] { 1, 3, 10, 10, 5, 1, 3, 20, 1 };
		m.wpnLevel = new int[weapons.Length];
		m.wpnName = weapons;
		m.checkPoints = checkPoints;
		m.mech = mech.transform;
		m.mechBody = mechBody.transform;
		m.sounds = sounds;

		// The camera.
		GameObject rig = Obj ("CameraRig", null, 0, 0.8f);
		Add<Animator> (rig);
		MyCamera cam = Add<MyCamera> (Obj ("Camera", rig.transform));
		cam.target = mc.transform;
		cam.offset = 2;
		cam.yoffset = 0.8f;
		cam.clampMin = -60;
		cam.clampMax = 60;
		cam.beam = m.satObj;
		cam.mainChar = mc.transform;
		cam.sounds = sounds;
		// One MyCamera is shared by MainChar, the missile and the jet; Kamikaze gets the rig's
		// transform instead.
		m.myCam = missile.myCam = jet.myCam = cam;
		kamikaze.myCam = rig.transform;
		jet.mainChar = mc.transform;
		jet.missile = missile;

		// Names pair with xs by index, and each flag below is true for exactly one NPC. Walker
		// sets walking, Soldier at x 14 soldier, RedShirt redshirtguy, Mutant mutantOrCyborg and
		// Citizen city; Scientist and SpaceScientist get none.
		string[] npcs = { "Walker", "Scientist", "SpaceScientist", "Soldier", "RedShirt", "Mutant", "Citizen" };
		float[] xs = { 3, 7, 11, 14, -7, -11, -15 };
		for (int i = 0; i < npcs.Length; i++) {
			NPC n = MakeNPC (npcs[i], xs[i], m.magnetPoint, sounds);
			n.walking = i == 0;
			n.soldier = i == 3;
			n.redshirtguy = i == 4;
			n.mutantOrCyborg = i == 5;
			n.city = i == 6;
		}

		// The on-screen controls.
		GameObject bar = Obj ("WeaponBar", active: false);
		Add<Animator> (bar);
		Add<LoadWpns> (bar);
		Transform cur = Obj ("CurrentWeapon").transform;
		for (int i = 0; i < weapons.Length; i++) {
			GameObject w = Obj ("Wpn" + i, bar.transform);
			Add<Image> (w);
			Add<Image> (Obj ("Icon", w.transform));
			// Only slot 0 is highlighted and only Current0 shown, so the GUI starts on weapon 0.
			Obj ("Highlight", w.transform, active: i == 0);
			Obj ("Current" + i, cur, active: i == 0);
		}
		m.wpnGui = m.wpns = bar.transform;
		m.curWpn = cur;
		m.bulletTxt = Txt ("BulletText", null);
		m.shootBtn = Obj ("ShootBtn").transform;
		m.downBtn = Obj ("DownBtn", active: false).transform;
		m.jetPackBattery = Add<Slider> (Obj ("JetPackBattery", active: false));
		m.jetPackBattery.value = 1;
		GameObject pause = Obj ("Pause");
		Pause p = Add<Pause> (pause);
		// Pause gets the session stats and the sounds; its panel starts hidden.
		p.stats = stats;
		p.sounds = sounds;
		Obj ("PausePanel", pause.transform, active: false);
	}
}
