/*
 * Plays the Advance and Memory modes through Play: each test builds a fresh scene, reaches the
 * picking of cups, taps cups by name and then reads Core.System and the saved level. The helpers
 * find cups by their tag, and by the tag and Question of the hedgehog under each cup, so they see
 * the round as it stands when called.
 */
using UnityEngine;
using Xunit;

public class AdvanceMemoryTests
{
	/// <summary>
	/// Counts only cups with exactly this tag. A cup that has been picked or destroyed gets another
	/// tag, such as "SelectedCup", and is no longer counted as "Cup".
	/// </summary>
	static int Tagged(string tag) { return Core.System.cups.FindAll(c => c.tag == tag).Count; }

	static int Balls() { return Core.System.hegdehogs.FindAll(h => h.tag == "Ball").Count; }

	/// <summary>The covered cup over the pet with this question number.</summary>
	static Cup Pet(int question)
	{
		// Returns null when no covered cup hides a pet with this number. Numbers start at 0, the
		// first pet asked.
		return Core.System.cups.Find(c => c.tag == "Cup" && c.hegdehog.tag == "Ball" && c.hegdehog.Question == question);
	}

	static string Sprite(tk2dSprite s) { return s.spriteNames[s.spriteId]; }

	/// <summary>Starts a mode at a saved level, with the in-game pages already seen.</summary>
	static void StartAt(string mode, int level)
	{
		// The prefs run inside Play.Start, after the reset and before the scene is built, so the
		// scene loads at this level with pages 1 to 5 already seen. StartAt does not wait for the
		// picking: callers either call Play.ToSelect or count right away.
		Play.Start(() =>
		{
			PlayerPrefs.SetInt("level" + mode, level);
			for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("OpenTutorialPage" + i, 1);
		});
		Play.Run("tap PlayButton", "wait 1", "tap " + mode);
	}

	[Fact]
	public void AdvanceWantsBothBallsUnderFourCupsThenLevelTwoOpensItsPage()
	{
		Play.Start();
		Play.ToSelect("Advance");
		Assert.Equal(4, Tagged("Cup"));
		Assert.Equal(2, Balls());
		// One right pick is not enough in Advance; the round stays in Select until the second ball
		// is found.
		Play.Tap(Play.Cup(true));
		Play.Run("wait 2");
		Assert.Equal(SwitchStatus.Select, Core.System.status);
		Play.Tap(Play.Cup(true));
		Play.Until(() => Commands.Visible(GameObject.Find("NextButton")));
		Assert.Equal(2, PlayerPrefs.GetInt("levelAdvance"));
		Play.Run("wait 1", "tap NextButton", "wait 1");
		Assert.True(Commands.Visible(GameObject.Find("Page3")));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenTutorialPage3"));
		Play.ToSelect();
		Assert.Equal(2, Core.System.level);
	}

	[Fact]
	public void MemoryWantsThePetsInTheirNumberedOrder()
	{
		Play.Start();
		// Play.Start marks no page as seen, so the first Memory round opens Page2 and saves it as
		// seen.
		Play.Run("tap PlayButton", "wait 1", "tap Memory", "wait 1");
		Assert.True(Commands.Visible(GameObject.Find("Page2")));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenTutorialPage2"));
		Play.ToSelect();
		Assert.Equal(2, Tagged("Cup"));
		Assert.True(Commands.Visible(GameObject.Find("Question1")));
		PlateMemoryScript[] plates = Core.System.memScript.plates;
		Assert.Equal("aSparky", Sprite(plates[0].avatar));
		Assert.Contains(Sprite(plates[1].avatar), new[] { "aSparky", "aKnight" });
		Play.Tap(Pet(0));
		Play.Run("wait 1.5");
		Assert.Equal("PlateRight", Sprite(plates[0].plate));
		Assert.Equal(SwitchStatus.Select, Core.System.status);
		Play.Tap(Pet(1));
		Play.Until(() => Core.System.status == SwitchStatus.Win);
		Assert.Equal(2, PlayerPrefs.GetInt("levelMemory"));
	}

	[Fact]
	public void APetPickedOutOfOrderMarksThePlateAskedWrongAndLoses()
	{
		StartAt("Memory", 28);
		Play.ToSelect();
		Assert.Equal(3, Balls());
		Play.Tap(Pet(0));
		Play.Run("wait 0.5");
		// Skipping pet 1 marks plate 1, the one asked, as wrong and leaves plate 2 on standby. The
		// loss drops the saved level to 1.
		Play.Tap(Pet(2));
		Play.Run("wait 1.2");
		PlateMemoryScript[] plates = Core.System.memScript.plates;
		Assert.Equal("PlateRight", Sprite(plates[0].plate));
		Assert.Equal("PlateWrong", Sprite(plates[1].plate));
		Assert.Equal("PlateStandby", Sprite(plates[2].plate));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
		Assert.Equal(1, PlayerPrefs.GetInt("levelMemory"));
	}

	[Fact]
	public void EachLevelBandSetsItsCupsBallsAndSwitches()
	{
		// mode, level, cups, balls, switches: the first four-cup Chase level, the Chase cap of 30,
		// Advance's four balls, Memory's pet under every cup and its four pets.
		object[][] bands = {
			new object[] { "Chase", 11, 4, 1, 11 },
			new object[] { "Chase", 40, 5, 2, 30 },
			new object[] { "Advance", 26, 5, 4, 18 },
			new object[] { "Memory", 28, 3, 3, 13 },
			new object[] { "Memory", 61, 4, 4, 8 },
		};
		foreach (object[] b in bands)
		{
			// StartAt resets the host on each pass, so no band carries state into the next one.
			StartAt((string)b[0], (int)b[1]);
			Assert.Equal(b[2], Tagged("Cup"));
			Assert.Equal(b[3], Balls());
			Assert.Equal(b[4], Core.System.switchMax);
		}
	}

	[Fact]
	public void FromMemoryLevelNinetyOneNeverMorePetsThanCups()
	{
		StartAt("Memory", 91);
		// Each pass leaves for the mode menu, saves the next level and enters Memory again. The
		// first pass uses the 91 that StartAt saved.
		for (int level = 91; level < 101; level++)
		{
			Assert.InRange(Tagged("Cup"), 3, 4);
			Assert.InRange(Balls(), 3, Tagged("Cup"));
			Play.Run("wait 1", "tap GameModeButton", "wait 1");
			PlayerPrefs.SetInt("levelMemory", level + 1);
			Play.Run("tap Memory");
		}
	}
}
