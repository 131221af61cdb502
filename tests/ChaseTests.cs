/*
 * Plays Chase rounds from the main menu and checks what a win, a loss, Continue, Retry and Replay
 * do to the status and to the saved points, cash and level. A fresh scene starts with 3000 points
 * and 5 cash.
 */
using UnityEngine;
using Xunit;

public class ChaseTests
{
	/// <summary>
	/// Saves level 2 with Page3 already seen, so no page opens before the picking.
	/// </summary>
	static void SavedLevelTwo()
	{
		PlayerPrefs.SetInt("levelChase", 2);
		PlayerPrefs.SetInt("OpenTutorialPage3", 1);
	}

	[Fact]
	public void WinningMovesTheScoreIntoPointsAndNextPlaysLevelTwo()
	{
		Play.Start();
		Play.ToSelect("Chase");
		Play.Tap(Play.Cup(true));
		Play.Until(() => GameObject.Find("NextButton") != null && Commands.Visible(GameObject.Find("NextButton")));
		// The won score is added to the 3000 starting points and saved at once.
		Assert.True(Core.System.point > 3000);
		Assert.Equal(Core.System.point, PlayerPrefs.GetInt("Point"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelChase"));
		Play.Run("wait 1", "tap NextButton");
		Play.ToSelect();
		Assert.Equal(2, Core.System.level);
	}

	[Fact]
	public void AWrongCupLosesAndRetryStartsAtLevelOne()
	{
		Play.Start(SavedLevelTwo);
		Play.ToSelect("Chase");
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
		// A loss saves level 1, and Retry plays from there.
		Assert.Equal(1, PlayerPrefs.GetInt("levelChase"));
		Play.Run("wait 1", "tap RetryButton");
		Assert.Equal(1, Core.System.level);
		Play.ToSelect();
	}

	[Fact]
	public void ContinueSpendsOneCashAndReplaysTheLevel()
	{
		Play.Start(SavedLevelTwo);
		Play.ToSelect("Chase");
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
		Play.Run("wait 1", "tap ContinueButton");
		// Continue costs one of the 5 starting cash and keeps the saved level at 2.
		Assert.Equal(4, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelChase"));
		Play.Until(() => Core.System.status == SwitchStatus.Select);
		Assert.Equal(2, Core.System.level);
	}

	[Fact]
	public void ContinueWithoutCashDoesNothing()
	{
		Play.Start(() => PlayerPrefs.SetInt("Cash", 0));
		Play.ToSelect("Chase");
		Play.Tap(Play.Cup(false));
		Play.Until(() => Core.System.status == SwitchStatus.Lose);
		Play.Run("wait 1", "tap ContinueButton", "wait 2");
		Assert.Equal(SwitchStatus.Lose, Core.System.status);
		Assert.Equal(0, Core.System.cash);
	}

	[Fact]
	public void ReplayShufflesTheCupsAgain()
	{
		Play.Start();
		Play.ToSelect("Chase");
		Play.Run("wait 1", "tap Replay");
		// Replay goes back through Ready and Switch before the next picking.
		Assert.Equal(SwitchStatus.Ready, Core.System.status);
		Play.Until(() => Core.System.status == SwitchStatus.Switch);
		Play.Until(() => Core.System.status == SwitchStatus.Select);
	}
}
