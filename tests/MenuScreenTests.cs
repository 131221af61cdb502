/*
 * Goes through the main menu screens, the tutorial pages, the credits and the quit dialog with
 * taps and the Escape key, and checks what is shown and what is saved.
 */
using UnityEngine;
using Xunit;

public class MenuScreenTests
{
	static bool Shown(string name) { return Commands.Visible(GameObject.Find(name)); }

	/// <summary>
	/// The button pulses by scale, so its x scale changes within half a second until the tutorial
	/// has been seen.
	/// </summary>
	static float ButtonScale() { return GameObject.Find("TutorialButton").transform.localScale.x; }

	[Fact]
	public void TutorialOpensPagesAndBackGoesToItsMenuThenTheMainMenu()
	{
		Play.Start();
		float scale = ButtonScale();
		Play.Run("wait 0.5");
		Assert.NotEqual(scale, ButtonScale());
		Play.Run("tap TutorialButton", "wait 1");
		// Opening the tutorial saves isEverSeeTutorial, which stops the pulse.
		Assert.Equal(1, PlayerPrefs.GetInt("isEverSeeTutorial"));
		Assert.False(Shown("PlayButton"));
		Play.Run("tap TutorialPage3", "wait 1");
		Assert.True(Shown("Page3"));
		Assert.False(Shown("TutorialPage1"));
		// Back from a page returns to the tutorial menu, and Back again returns to the main menu.
		Play.Run("tap TutorialBack", "wait 1");
		Assert.False(Shown("Page3"));
		Assert.True(Shown("TutorialPage6"));
		Play.Run("tap TutorialBack", "wait 1");
		Assert.True(Shown("PlayButton"));
		Assert.Equal("MainMenu", Core.GUI.MenuShowCur);
	}

	[Fact]
	public void TheTutorialButtonNoLongerPulsesOnceSeen()
	{
		Play.Start(() => PlayerPrefs.SetInt("isEverSeeTutorial", 1));
		float scale = ButtonScale();
		Play.Run("wait 0.5");
		Assert.Equal(scale, ButtonScale());
	}

	[Fact]
	public void BackRightAfterOpeningAPageIsIgnored()
	{
		Play.Start();
		// A Back tapped in the same step that opens the page has no effect.
		Play.Run("tap TutorialButton", "wait 1", "tap TutorialPage2", "tap TutorialBack", "wait 1");
		Assert.True(Shown("Page2"));
	}

	[Fact]
	public void CreditsScrollSpringBackAndBackShowsTheMainMenu()
	{
		Play.Start();
		Transform text = GameObject.Find("CreditText").transform;
		Play.Run("tap CreditsButton", "wait 1.5");
		// The credits start at y -3, rise past 3 within 12 seconds and spring back to -3; Escape
		// then moves them to -20.
		Assert.Equal(-3, text.localPosition.y, 2);
		Play.Run("wait 12");
		Assert.True(text.localPosition.y > 3);
		Play.Run("wait 11");
		Assert.Equal(-3, text.localPosition.y, 2);
		Play.Run("wait 3", "key Escape", "wait 1");
		Assert.True(Shown("CreditsButton"));
		Assert.Equal(-20, text.localPosition.y, 2);
	}

	[Fact]
	public void BackKeyOnTheMainMenuOpensTheQuitDialog()
	{
		Play.Start();
		// The dialog shows after the second Escape. The next Escape closes it without quitting;
		// only QuitYes sets QuitRequested.
		Play.Run("key Escape", "key Escape", "wait 1");
		Assert.True(Shown("QuitYes"));
		Play.Run("key Escape", "wait 1");
		Assert.True(Shown("PlayButton"));
		Assert.False(Host.QuitRequested);
		Play.Run("key Escape", "wait 1", "tap QuitYes");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void BackKeyLeavesARoundForTheGameModesThenTheMainMenu()
	{
		Play.Start();
		Play.ToSelect("Chase");
		// Escape in a round goes to the mode menu, and a second Escape goes to the main menu.
		Play.Run("key Escape", "wait 1");
		Assert.True(Shown("Chase"));
		Play.Run("key Escape", "wait 1");
		Assert.True(Shown("PlayButton"));
	}
}
