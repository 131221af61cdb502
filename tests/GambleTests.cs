/*
 * Checks the gamble offered in Chase at level 5: the rope with Skip and Play, stakes in points or
 * whole cash, what a won or lost stake pays, and the switch between the two music tracks. Offer
 * marks pages 4 and 5 as seen so no page covers the rope. Stake and WinRound read the numbers from
 * text meshes and Core.System before and after each step.
 */
using UnityEngine;
using Xunit;

public class GambleTests
{
	/// <summary>A Chase round at a gamble level, up to the rope with Skip and Play.</summary>
	static void Offer(int point = 3000)
	{
		Play.Start(() =>
		{
			PlayerPrefs.SetInt("levelChase", 5);
			PlayerPrefs.SetInt("Point", point);
			PlayerPrefs.SetInt("OpenTutorialPage4", 1);
			PlayerPrefs.SetInt("OpenTutorialPage5", 1);
		});
		Play.Run("tap PlayButton", "wait 1", "tap Chase");
		Play.Until(() => Commands.Visible(GameObject.Find("PlayGamble")));
	}

	[Fact]
	public void TheFirstRoundAtLevelFiveOpensPageFourAndAlwaysOffersTheGamble()
	{
		// Only page 5 is marked seen, so page 4 opens. gambleChance is set to 0 after the scene
		// loads, yet the first round at level 5 still offers the gamble.
		Play.Start(() => { PlayerPrefs.SetInt("levelChase", 5); PlayerPrefs.SetInt("OpenTutorialPage5", 1); });
		Core.System.gambleChance = 0;
		Play.Run("tap PlayButton", "wait 1", "tap Chase", "wait 4");
		Assert.True(Commands.Visible(GameObject.Find("Page4")));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenTutorialPage4"));
		Play.Run("click 640 100", "wait 1");
		Assert.False(Commands.Visible(GameObject.Find("Page4")));
		Assert.True(Commands.Visible(GameObject.Find("PlayGamble")));
		Assert.True(Commands.Visible(GameObject.Find("SkipGamble")));
	}

	/// <summary>
	/// int.Parse throws if the label is not a plain integer.
	/// </summary>
	static int Number(string name) { return int.Parse(GameObject.Find(name).GetComponent<tk2dTextMesh>().text); }

	static AudioSource Music(int track) { return Core.System.bgmManager.ado[track]; }

	/// <summary>Plays the stake: its points leave at once; returns them.</summary>
	static int Stake(int i)
	{
		// The stake is read from its label before the tap, and the points drop by that amount as
		// soon as it is chosen.
		int before = Core.System.point, stake = Number("StakeText" + i);
		Play.Run("wait 1", "tap PlayGamble", "wait 1", "tap Stake" + i);
		Assert.Equal(before - stake, Core.System.point);
		Play.ToSelect();
		return stake;
	}

	static int WinRound()
	{
		Play.Tap(Play.Cup(true));
		Play.Until(() => Core.System.status == SwitchStatus.Win);
		// getScore is read at the win, before the result screen shows Next.
		int score = Core.System.getScore;
		Play.Until(() => Commands.Visible(GameObject.Find("NextButton")));
		return score;
	}

	[Fact]
	public void SkipRaisesTheRopeAndCoversTheCupsAfterASecondAndAHalf()
	{
		Offer();
		Play.Run("wait 2");
		// While the gamble is offered, track 1 plays and track 0 is silent.
		Assert.Equal(1f, Music(1).volume);
		Assert.Equal(0f, Music(0).volume);
		Play.Run("tap SkipGamble", "wait 1.4");
		// The status stays Ready for at least 1.4 seconds after Skip and reaches Cover by 1.6
		// seconds; the points are untouched.
		Assert.Equal(SwitchStatus.Ready, Core.System.status);
		Play.Run("wait 0.2");
		Assert.Equal(SwitchStatus.Cover, Core.System.status);
		Play.Run("wait 1");
		Assert.False(Commands.Visible(GameObject.Find("PlayGamble")));
		Assert.Equal(0f, Music(1).volume);
		Assert.Equal(3000, Core.System.point);
	}

	[Fact]
	public void AWonStakePaysTwiceInPointsAndTheMusicComesBack()
	{
		Offer();
		int stake = Stake(1);
		int score = WinRound();
		// The score holds twice the stake plus 82 to 97 for the round itself, so the saved total
		// is 3000 - stake + score.
		Assert.InRange(score - 2 * stake, 82, 97);
		Assert.Equal(3000 - stake + score, PlayerPrefs.GetInt("Point"));
		Play.Until(() => Music(0).volume == 1f);
		Assert.Equal(0f, Music(1).volume);
	}

	[Fact]
	public void TheCashStakeIsWholeCashAndAWinPaysItAsCash()
	{
		Offer();
		int cash = Number("WinText2");
		// One cash is staked as 500 points, so the stake label reads 500 times the cash that can
		// be won.
		Assert.Equal(cash * 500, Number("StakeText2"));
		int stake = Stake(2);
		Play.Tap(Play.Cup(true));
		Play.Until(() => Commands.Visible(GameObject.Find("CoinUp(Clone)")));
		Assert.Equal(cash.ToString(), GameObject.Find("CoinUp(Clone)").GetComponent<tk2dTextMesh>().text);
		Play.Until(() => Commands.Visible(GameObject.Find("NextButton")));
		// A win pays the stake as cash on top of the 5 starting cash, and the points gain only the
		// round's 82 to 97.
		Assert.Equal(5 + cash, PlayerPrefs.GetInt("Cash"));
		Assert.InRange(PlayerPrefs.GetInt("Point") - (3000 - stake), 82, 97);
	}

	[Fact]
	public void StakesRoundDownAndUnderOneCashTheLargestStaysInPoints()
	{
		// 60, 63, 72 or 100 percent of 1999 is 1199, 1259, 1439 or 1999: 2 or 3 cash, staked as 1000 or 1500.
		Offer(1999);
		Assert.Contains(Number("StakeText2"), new[] { 1000, 1500 });
		Assert.Contains(Number("StakeText0"), new[] { 99, 159, 239, 299 });
		Assert.Equal(2 * Number("StakeText0"), Number("WinText0"));
		Assert.Equal("gold_coin", Core.System.gambleScript.unitOnButton2.spriteNames[Core.System.gambleScript.unitOnButton2.spriteId]);
		// At 499 points, under one cash, the largest stake stays in points: 60, 63, 72 or 100
		// percent of 499 rounded down gives 299, 314, 359 or 499. It pays twice that amount and
		// shows the point sprite.
		Offer(499);
		Assert.Contains(Number("StakeText2"), new[] { 299, 314, 359, 499 });
		Assert.Equal(2 * Number("StakeText2"), Number("WinText2"));
		Assert.Equal("point", Core.System.gambleScript.unitOnButton2.spriteNames[Core.System.gambleScript.unitOnButton2.spriteId]);
	}

	[Fact]
	public void ALostStakeIsGoneAndPaysNothingLater()
	{
		Offer();
		int stake = Stake(2);
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
		Assert.Equal(3000 - stake, Core.System.point);
		// A lost stake clears gamblePoint and gambleCash, so nothing from it is paid later.
		Assert.Equal(0, Core.System.gamblePoint);
		Assert.Equal(0, Core.System.gambleCash);
		Play.Run("wait 1", "tap ContinueButton");
		// After Continue the rope may or may not come back; if it does, Skip is tapped.
		Play.Until(() => Core.System.status == SwitchStatus.Select || Commands.Visible(GameObject.Find("PlayGamble")));
		if (Core.System.status != SwitchStatus.Select) Play.Run("wait 1", "tap SkipGamble");
		Play.ToSelect();
		Assert.InRange(WinRound(), 82, 97);
		// The later win scores only 82 to 97, and Continue cost one cash.
		Assert.Equal(4, PlayerPrefs.GetInt("Cash"));
	}
}
