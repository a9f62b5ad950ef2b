/*
 * Checks the Menu scene: switching between its screens, the upgrade shop paid from saved money,
 * the character look carried into Main, the objectives list, the result screen after a play, and
 * the ad. The menu reads its state from PlayerPrefs, so each test writes the keys it needs before
 * PlayMenu loads the scene and plays two frames. Each test then reads both the shown texts and the
 * keys written back. Each Run returns only what that call printed, so the first test joins the
 * outputs to count sounds over all its clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void MenuScreensSwitchWithAClickAndPlayLoadsMain () {
		string output = PlayMenu ("click GUI ToUpgrades");
		Assert.True (Active ("Upgrade"));
		Assert.False (Active ("StartScreen"));
		output += Run ("click GUI ToCharacter");
		Assert.True (Active ("Character"));
		Assert.False (Active ("Upgrade"));
		output += Run ("click GUI ToObjectives");
		Assert.True (Active ("Objectives"));
		output += Run ("click GUI ToMainMenu", "click GUI MoreGames");
		Assert.True (Active ("StartScreen"));
		Assert.False (Active ("Objectives"));
		Assert.Contains ("open www.studio.example", output);
		// Five clicks give five click sounds: the four screen changes and MoreGames.
		Assert.Equal (5, output.Split ("sound click").Length - 1);
		Assert.Contains ("scene Main", Run ("click GUI Play", "frames 1"));
		Assert.True (Active ("MainChar"));
	}

	[Fact]
	public void ShopShowsBoughtLevelsAndUpgradesForMoney () {
		PlayerPrefs.SetInt ("money", 5000);
		// The rocket launcher, with nothing saved under its name, shows level 1 bought (Point0
		// green, Point1 black) and a price of $ 2000. The price text has a space after the dollar
		// sign and the money text has none.
		PlayMenu ("click GUI ToUpgrades", "frames 1", "click Cell1 Select");
		Assert.Equal ("ROCKET LAUNCHER", TextOf ("Title"));
		Assert.Equal ("$ 2000", TextOf ("Price"));
		Assert.Equal (Color.green, Get<Image> ("Point0").color);
		Assert.Equal (Color.black, Get<Image> ("Point1").color);
		Assert.Equal (Color.white, Obj ("Cell0").transform.GetChild (0).GetComponent<Image> ().color);
		Assert.Equal (Color.black, Obj ("Cell2").transform.GetChild (0).GetComponent<Image> ().color);
		// With 5000 saved, an upgrade spends the 2000, stores level 2, and shows the next price of
		// 4000 with Point1 turned green.
		Assert.Contains ("sound unlock", Run ("click GUI Upgrade"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ROCKET LAUNCHER"));
		Assert.Equal (3000, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("$3000", TextOf ("Money"));
		Assert.Equal ("$ 4000", TextOf ("Price"));
		Assert.Equal (Color.green, Get<Image> ("Point1").color);
	}

	[Fact]
	public void UpgradeIsRefusedUnlessMoneyIsAbovePriceAndStopsAtMax () {
		PlayerPrefs.SetInt ("money", 1000);
		PlayerPrefs.SetInt ("MINE", 3);
		// With 1000 saved, the assault gun upgrade is refused and nothing is stored or spent. The
		// mine, saved at level 3, shows MAX and hides the upgrade button.
		PlayMenu ("click GUI ToUpgrades", "frames 1", "click Cell2 Select", "click GUI Upgrade");
		Assert.Equal (0, PlayerPrefs.GetInt ("ASSAULT GUN"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("$1000", TextOf ("Money"));
		Run ("click Cell6 Select");
		Assert.Equal ("MAX", TextOf ("Price"));
		Assert.False (Active ("UpgradeBtn"));
	}

	[Fact]
	public void CharacterLookIsKeptAndWornInMain () {
		// Head and body each step once to index 1, and the feet follow the body. A second NextBody
		// wraps the body back to 0, so two bodies are on offer. The third step brings it to 1
		// again, which is what gets saved and what Main dresses the character in two frames after
		// Play.
		PlayMenu ("click GUI ToCharacter", "frames 1", "click Character NextHead", "click Character NextBody");
		Assert.Equal ("head1", Get<Image> ("Head").sprite.name);
		Assert.Equal ("body1", Get<Image> ("Torso").sprite.name);
		Assert.Equal ("foot1", Get<Image> ("FootL").sprite.name);
		Run ("click Character NextBody");
		Assert.Equal ("body0", Get<Image> ("Torso").sprite.name);
		Run ("click Character NextBody");
		Assert.Equal (1, PlayerPrefs.GetInt ("headindex"));
		Assert.Equal (1, PlayerPrefs.GetInt ("bodyindex"));
		Run ("click GUI Play", "frames 2");
		Assert.Equal ("head1", Get<SpriteRenderer> ("Head").sprite.name);
		Assert.Equal ("thigh1", Get<SpriteRenderer> ("ThighR").sprite.name);
	}

	/// <summary>
	/// Rows give the current mission, the success flag, the mission expected once the menu opens,
	/// and the rows filled below it. A success moves 4 to 5, no success keeps 4, and a success on
	/// 31 wraps to 0, which leaves no earlier rows.
	/// </summary>
	[Theory]
	[InlineData (4, 0, 4, 4)]
	[InlineData (4, 1, 5, 5)]
	[InlineData (31, 1, 0, 0)]
	public void ObjectivesShowTheCurrentMissionAndMoveOnAfterASuccess (int current, int success, int expected, int shownRows) {
		PlayerPrefs.SetInt ("currentObjective", current);
		PlayerPrefs.SetInt ("objective", success);
		string output = PlayMenu ("click GUI ToObjectives");
		Mission m = Get<Mission> ("Objectives");
		// The success flag is set back to 0 in every row, whether or not the mission moved on.
		Assert.Equal (expected, PlayerPrefs.GetInt ("currentObjective"));
		Assert.Equal (0, PlayerPrefs.GetInt ("objective"));
		Assert.Contains ("objective seted " + expected, output);
		// Row 0 holds the current mission with its child 1 shown, and row 1 holds the mission
		// before it with its child 2 shown. The row just past the filled ones is hidden, so with
		// mission 5, five rows are filled and row 6 is hidden.
		Transform top = m.items.GetChild (0);
		Assert.Equal (m.description[expected], top.GetChild (0).GetComponent<Text> ().text);
		Assert.True (top.GetChild (1).gameObject.activeSelf);
		Assert.Equal (shownRows > 0, m.items.GetChild (1).GetChild (2).gameObject.activeSelf);
		Assert.Equal (shownRows > 0 ? m.description[expected - 1] : "", m.items.GetChild (1).GetChild (0).GetComponent<Text> ().text);
		Assert.False (m.items.GetChild (shownRows + 1).GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void ResultsShowThePlayAndKeepTheIncomeOnce () {
		// A finished play (end 1) with 2 kills, 1 injury, 3 objects and a success earns $1550,
		// added to the saved 100 for $1650. A trip to Main and back afterwards, with nothing done,
		// leaves the money at $1650.
		PlayerPrefs.SetInt ("money", 100);
		PlayerPrefs.SetInt ("end", 1);
		PlayerPrefs.SetInt ("killed", 2);
		PlayerPrefs.SetInt ("injured", 1);
		PlayerPrefs.SetInt ("objects", 3);
		PlayerPrefs.SetInt ("objective", 1);
		PlayMenu ();
		Assert.False (Active ("StartScreen"));
		Assert.Equal ("2", TextOf ("Killed"));
		Assert.Equal ("1", TextOf ("Injured"));
		Assert.Equal ("3", TextOf ("Objects"));
		Assert.Equal ("SUCESS", TextOf ("Objective"));
		Assert.Equal ("$1550", TextOf ("Income"));
		Assert.Equal ("$1650", TextOf ("Money"));
		Assert.Equal (1650, PlayerPrefs.GetInt ("money"));
		Assert.True (Active ("Continue"));
		Assert.False (Active ("Skip"));
		Run ("click GUI Play", "frames 2", "click Pause MainMenu", "frames 3");
		Assert.Equal ("$1650", TextOf ("Money"));
	}

	[Fact]
	public void SkipAddsTheIncomeAtOnceAndOnlyOnce () {
		PlayerPrefs.SetInt ("end", 1);
		PlayerPrefs.SetInt ("killed", 1);
		// The scene is loaded without PlayMenu so that Skip can be clicked after a single frame. A
		// failed play with one kill earns $100, and the five frames after the skip add nothing
		// more.
		Player.Load ("Menu");
		Run ("frames 1", "click EndScreen Skip", "frames 5");
		Assert.Equal ("FAILED", TextOf ("Objective"));
		Assert.Equal ("$100", TextOf ("Income"));
		Assert.Equal ("$100", TextOf ("Money"));
		Assert.Equal (100, PlayerPrefs.GetInt ("money"));
		Assert.True (Active ("Continue"));
	}

	[Fact]
	public void InterstitialIsRequestedAtStartAndShownAtGameOver () {
		// The ad line with its unit id must appear in the output by the time GameOver has been
		// clicked.
		Assert.Contains ("ad ca-app-pub-0000000000000000/0000000000", PlayMenu ("click GUI GameOver"));
	}
}
