/*
 * Plays one row per mission. The mission number is saved as currentObjective before Main loads,
 * chosen counters are preset, and the row's commands run. The test then checks that the
 * MissionComplete banner, the session's objective flag and the saved objective key all match the
 * expected outcome. The false rows repeat a mission's commands with the needed target moved away
 * or already dead, so passing them takes more than the action alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : Play {
	/// <summary>
	/// Weapon 0.125 is the rocket launcher: the first ShootDown raises it, and the second, a frame
	/// later, fires the missile that the rows then touch or bump into targets.
	/// </summary>
	const string Rocket = "click MainChar SetHash 0.125;click MainChar ShootDown;frames 1;click MainChar ShootDown;frames 1";

	// counters: "Type.field=value" for NPC's and MyCamera's static counters or SessionStats' fields.
	[Theory]
	[InlineData (0, "", Rocket + ";touch Missile Walker", true)]
	[InlineData (1, "", "click MainChar ShootDown;frames 1;click Kamikaze Explode", true)]
	[InlineData (2, "", "move MainChar 25 0;touch MainChar Bike;click MainChar Jump;frames 1;touch Bike Walker", true)]
	[InlineData (3, "", "move MainChar 48 0;frames 1;click Camera Shake 1", true)]
	[InlineData (4, "", "move MainChar 45 0;frames 1;" + Rocket + ";bump Missile Car", true)]
	[InlineData (5, "", Rocket + ";touch Missile Walker;touch Missile Scientist;touch Missile SpaceScientist;touch Missile Soldier;touch Missile RedShirt", true)]
	[InlineData (6, "", "click RedShirt Die 3", true)]
	[InlineData (7, "", "click MainChar SetHash 0.75;click MainChar ShootDown;touch Walker Mine0", true)]
	[InlineData (7, "", "click MainChar SetHash 0.75;click MainChar ShootDown;move Scientist 20 0;touch Walker Mine0", false)]
	[InlineData (7, "", "click Scientist Die 3;click MainChar SetHash 0.75;click MainChar ShootDown;touch Walker Mine0", false)]
	[InlineData (8, "", "move Walker 20 0;click MechBody StepKill", true)]
	[InlineData (8, "", "click Walker Die 3;move Walker 20 0;click MechBody StepKill", false)]
	[InlineData (9, "", "move MainChar 48 0;frames 1;click Camera Shake 1;click Camera Shake 1;click Camera Shake 1;click Camera Shake 1", true)]
	[InlineData (10, "", "move Scientist 1 0;move SpaceScientist 2 0;move Soldier -1 0;click MainChar ShootDown;frames 1;click Kamikaze Explode", true)]
	[InlineData (11, "NPC.scientist=9", "click Scientist Die 3", true)]
	[InlineData (12, "", "move MainChar 53 0;frames 1;click Camera Shake 1", true)]
	[InlineData (13, "", "click Walker Die 5;click Scientist Die 5;click Soldier Die 5", true)]
	[InlineData (14, "", "move MainChar 30 8;frames 1;click Camera Shake 1", true)]
	[InlineData (15, "SessionStats.objects=7,SessionStats.killed=5", "click Walker Die 3", true)]
	[InlineData (16, "", "move MainChar -27 0;frames 1;click Camera Shake 1", true)]
	[InlineData (17, "MyCamera.platform=7", "move MainChar -37 0;frames 1;click Camera Shake 1", true)]
	[InlineData (18, "MyCamera.spaceScientist=15,MyCamera.firePower=2", "click SpaceScientist Die 3", true)]
	[InlineData (19, "NPC.minecounter=8,NPC.sentryGunKills=3", "click Walker Die 4", true)]
	[InlineData (20, "NPC.mutOrCybCounter=13", "click Mutant Die 3", true)]
	[InlineData (21, "", "move MainChar 48 0;frames 1;click Camera Shake 8", true)]
	[InlineData (22, "MyCamera.gateCounter=5", "move MainChar -42 0;frames 1;click Camera Shake 1", true)]
	[InlineData (23, "NPC.soldierKills=9", "click Soldier Die 3", true)]
	[InlineData (24, "", "click MainChar SetHash 1;click MainChar ShootDown;frames 1;click Camera Shake 8", true)]
	[InlineData (25, "NPC.magnetCount=9", "click Walker SetMagnet 1", true)]
	[InlineData (27, "SessionStats.killed=5", "click Walker MissileDie", true)]
	[InlineData (28, "NPC.speedsterCount=19", "click Walker Die 10", true)]
	[InlineData (29, "NPC.jetCount=2", "click Walker Die 11", true)]
	[InlineData (30, "NPC.soldierKills=9", "move Soldier 20 0;click MechBody StepKill", true)]
	[InlineData (31, "SessionStats.killed=33", "click Citizen Die 3", true)]
	public void EachMissionIsDoneByItsRule (int mission, string counters, string commands, bool done) {
		PlayerPrefs.SetInt ("currentObjective", mission);
		PlayMain ();
		// A counter such as "NPC.scientist=9" splits on both '.' and '=' into type, field and
		// value. NPC and MyCamera fields are static and are set with a null target, while
		// SessionStats fields belong to the Session object's component. A preset lets a row start
		// a count at a high value, such as 9 scientists before the one it kills.
		foreach (string c in counters.Split (',').Where (c => c.Length > 0)) {
			string[] kv = c.Split ('.', '=');
			object target = kv[0] == "SessionStats" ? Stats : null;
			System.Type type = kv[0] == "NPC" ? typeof (NPC) : kv[0] == "MyCamera" ? typeof (MyCamera) : typeof (SessionStats);
			type.GetField (kv[1]).SetValue (target, int.Parse (kv[2]));
		}
		// Each ';'-separated part of the row becomes its own line for the command reader.
		Run (commands.Split (';'));
		// Active is true only when GameObject.Find returns the banner, so a hidden banner reads as
		// not done.
		Assert.Equal (done, Active ("MissionComplete"));
		Assert.Equal (done, Stats.objective);
		Assert.Equal (done ? 1 : 0, PlayerPrefs.GetInt ("objective"));
	}
}
