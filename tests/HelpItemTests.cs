/*
 * Uses the three help items, Cup Killer, Second Chance and Call Help, during the picking in Chase
 * or Advance. Items saves the same count for each item before the scene loads, and each test
 * checks the count spent, the cups and the round's status.
 */
using UnityEngine;
using Xunit;

public class HelpItemTests
{
	static void Items(int count)
	{
		// ItemDest, ItemTwice and ItemAsk hold the counts of Cup Killer, Second Chance and Call
		// Help, as the tests below read them.
		foreach (string key in new[] { "ItemDest", "ItemTwice", "ItemAsk" }) PlayerPrefs.SetInt(key, count);
	}

	/// <summary>A Chase round with the given item counts, up to the picking, the panel slid in.</summary>
	static void Pick(int items)
	{
		Play.Start(() => Items(items));
		Play.ToSelect("Chase");
		Play.Run("wait 1");
	}

	static bool Shown(string name) { return Commands.Visible(GameObject.Find(name)); }

	[Fact]
	public void CupKillerDestroysTheNextTappedCupWithoutUsingThePick()
	{
		Pick(1);
		Play.Run("tap CupKiller");
		Assert.True(Core.System.destroyMode);
		// The item is spent when it is armed, before any cup is tapped.
		Assert.Equal(0, PlayerPrefs.GetInt("ItemDest"));
		Cup wrong = Play.Cup(false);
		Play.Tap(wrong);
		Play.Run("wait 3");
		// The destroyed cup takes the tag SelectedCup, fades to alpha 0 and moves to its
		// uncoverMark. The mode then turns off and the picking goes on.
		Assert.Equal("SelectedCup", wrong.tag);
		Assert.Equal(0f, wrong.renderer.material.color.a);
		Assert.Equal(wrong.uncoverMark.position, wrong.transform.position);
		Assert.False(Core.System.destroyMode);
		Assert.Equal(SwitchStatus.Select, Core.System.status);
		Play.Tap(Play.Cup(true));
		Play.Until(() => Core.System.status == SwitchStatus.Win);
	}

	[Fact]
	public void CupKillerOnAnEmptyCupLeavesBothPicksWithTwoBalls()
	{
		Play.Start(() => Items(1));
		Play.ToSelect("Advance");
		Play.Run("wait 1", "tap CupKiller");
		// Destroying an empty cup still leaves both balls to be picked before the win.
		Play.Tap(Play.Cup(false));
		Play.Run("wait 3");
		Play.Tap(Play.Cup(true));
		Play.Run("wait 2");
		Play.Tap(Play.Cup(true));
		Play.Until(() => Core.System.status == SwitchStatus.Win);
	}

	[Fact]
	public void SecondChanceForgivesOneWrongPickOnly()
	{
		Pick(1);
		Play.Run("tap SecondChance");
		Assert.Equal(0, PlayerPrefs.GetInt("ItemTwice"));
		Play.Tap(Play.Cup(false));
		Play.Run("wait 2");
		Assert.Equal(SwitchStatus.Select, Core.System.status);
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
	}

	[Fact]
	public void ASecondChanceTakenBeforeTheCupKillerStillForgivesAWrongPick()
	{
		Pick(1);
		// The Cup Killer uses up the first wrong tap, and the earlier Second Chance still forgives
		// the next one.
		Play.Run("tap SecondChance", "tap CupKiller");
		Play.Tap(Play.Cup(false));
		Play.Run("wait 3");
		Play.Tap(Play.Cup(false));
		Play.Run("wait 3");
		Play.Tap(Play.Cup(true));
		Play.Until(() => Core.System.status == SwitchStatus.Win);
	}

	[Fact]
	public void CallHelpBlinksTheBallCupAndTheBirdFliesThereThenPecks()
	{
		Pick(1);
		Cup ball = Play.Cup(true);
		BirdScript bird = Core.System.birdScript;
		Play.Run("tap CallHelp", "wait 0.2");
		Assert.Equal(0, PlayerPrefs.GetInt("ItemAsk"));
		// The ball cup blinks with its blue channel below 0.5, while the other cups stay at 1.
		Assert.True(ball.renderer.material.color.b < 0.5f);
		Assert.Equal(1f, Play.Cup(false).renderer.material.color.b);
		Play.Until(() => bird.state == BirdScript.bState.OnGround);
		Assert.True(Vector3.Distance(bird.transform.position, ball.transform.position) < 1);
		Assert.Equal("peck", bird.myQueue[0].type);
		Assert.Equal("1", GameObject.Find("CupKillerCount").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("0", GameObject.Find("CallHelpCount").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void AnItemAtZeroDoesNothing()
	{
		Pick(0);
		// With every count at 0, each tap is ignored: no destroy mode, no extra answer and no
		// bird, so a wrong pick loses.
		Play.Run("tap CupKiller", "tap SecondChance", "tap CallHelp", "wait 1");
		Assert.False(Core.System.destroyMode);
		Assert.Equal(0, Core.System.extraAnswer);
		Assert.Equal(BirdScript.bState.OutScreen, Core.System.birdScript.state);
		Assert.Equal(0, PlayerPrefs.GetInt("ItemAsk"));
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
	}

	[Fact]
	public void TheItemsAreNotOfferedInAReplayButAgainInTheNextRound()
	{
		Pick(1);
		Assert.True(Shown("CupKiller"));
		// A replay hides the items; they come back in the next level's round.
		Play.Run("tap Replay");
		Play.ToSelect();
		Play.Run("wait 1");
		Assert.False(Shown("CupKiller"));
		Play.Tap(Play.Cup(true));
		Play.Until(() => Shown("NextButton"));
		Play.Run("wait 1", "tap NextButton");
		Play.ToSelect();
		Play.Run("wait 1");
		Assert.True(Shown("CupKiller"));
	}
}
