/*
 * Drives the game through scripted commands and checks sound muting and fading, splash timing, the
 * rating prompt and when banners, game ads and interstitials appear. Most checks read the console
 * text captured by Output, or saved PlayerPrefs values. Each test begins either with Play.Start or
 * with Fresh, which resets the host, applies optional preference writes and builds the scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SoundAdsTests
{
	/// <summary>What the game and the stand-ins print while the commands run.</summary>
	static string Output(System.Action act)
	{
		// Console.Out is restored in the finally block, so an action that throws still leaves
		// later tests printing to the previous writer.
		TextWriter was = System.Console.Out;
		StringWriter o = new StringWriter();
		System.Console.SetOut(o);
		try { act(); } finally { System.Console.SetOut(was); }
		return o.ToString();
	}

	/// <summary>
	/// Runs the given command lines through Play.Run and returns only the text printed while they
	/// ran.
	/// </summary>
	internal static string Output(params string[] lines) { return Output(() => Play.Run(lines)); }

	/// <summary>
	/// Writes made by prefs run after Host.Reset and before Scene.Build, so they are in place while
	/// the scene is built.
	/// </summary>
	static void Fresh(System.Action prefs = null)
	{
		Host.Reset();
		if (prefs != null) prefs();
		Scene.Build();
	}

	static float Music() { return GameObject.Find("SoundBackGroundManager").GetComponent<AudioSource>().volume; }

	[Fact]
	public void TheSoundButtonClicksMutesAndUnmutesWithTheMusicFadingBackIn()
	{
		Play.Start();
		Assert.Contains("[sound] click", Output("tap SoundButton"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundON", 1));
		Assert.DoesNotContain("[sound]", Output("tap PlayButton", "wait 1"));
		Play.Run("tap SoundButton", "wait 1");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundON"));
		// One second after unmuting, the music is only partway back; 1.5 seconds later it is at
		// full volume 1.
		Assert.InRange(Music(), 0.3f, 0.7f);
		Play.Run("wait 1.5");
		Assert.Equal(1, Music());
	}

	[Fact]
	public void AGameAdShownForATimeStaysForThatTime()
	{
		Fresh();
		DisplayGameAds ad = GameObject.Find("GameAds").GetComponent<DisplayGameAds>();
		ad.showForTime = true;
		// Waits add up: the ad is enabled at 4.8 seconds and disabled by 5.2, so it closes between
		// them.
		Play.Run("wait 4.8");
		Assert.True(ad.enabled);
		Play.Run("wait 0.4");
		Assert.False(ad.enabled);
	}

	[Fact]
	public void ARestartKeepsTheSoundOff()
	{
		Play.Start(() => PlayerPrefs.SetInt("SoundON", 0));
		Assert.True(AudioListener.pause);
		Assert.Equal(0, GameObject.Find("SoundButton").GetComponent<tk2dSprite>().spriteId);
	}

	[Fact]
	public void TheSplashPlaysItsSoundsAndEndsAfterSixSecondsWithMusicAndAmbientAfter()
	{
		Fresh();
		GameObject splash = GameObject.Find("Splash");
		// Waits are cumulative: sounds and ads by 1.1 seconds, splash3 by 5.3 with the splash
		// still active, the interstitial and hidden splash by 6.1, and ambient sound by 15.1.
		string heard = Output("wait 1.1");
		Assert.Contains("[sound] bgm_main", heard);
		Assert.Contains("[sound] splash1", heard);
		Assert.Contains("[metric] HavePoint 3000", heard);
		Assert.Contains("[ads] game ad house ad", heard);
		Assert.Contains("[sound] splash3", Output("wait 4.2"));
		Assert.True(splash.active);
		Assert.Contains("[ads] interstitial shown", Output("wait 0.8"));
		Assert.False(splash.active);
		Assert.Contains("[sound] ambient_birds", Output("wait 9"));
		Assert.True(Commands.Visible(GameObject.Find("RateNow")));
	}

	[Fact]
	public void RateNowOpensTheStoreSavesTheChoiceAndShowsTheMainMenu()
	{
		Fresh();
		Assert.Contains("[app] open http://play.google.com", Output("wait 7", "tap RateNow"));
		Assert.Equal(1, PlayerPrefs.GetInt("m_nChooseFinished"));
		Assert.Equal("1.0", PlayerPrefs.GetString("VersionRated"));
		Play.Run("wait 1");
		Assert.True(Commands.Visible(GameObject.Find("PlayButton")));
		Assert.False(Commands.Visible(GameObject.Find("RateNow")));
	}

	static void Rated(string version) { PlayerPrefs.SetString("VersionRated", version); PlayerPrefs.SetInt("m_nChooseFinished", 1); }

	[Fact]
	public void OnlyAChoiceForThisVersionStopsThePromptAndRemindLaterSavesNone()
	{
		// Only a saved VersionRated of 1.0 hides the prompt; with 0.9 it shows, RemindLater keeps
		// 0.9 and leaves m_nChooseFinished at 0, and DontAsk saves 1.0.
		Fresh(() => Rated("1.0"));
		Play.Run("wait 7");
		Assert.False(Commands.Visible(GameObject.Find("RateNow")));
		Fresh(() => Rated("0.9"));
		Play.Run("wait 7", "tap RemindLater");
		Assert.Equal("0.9", PlayerPrefs.GetString("VersionRated"));
		Assert.Equal(0, PlayerPrefs.GetInt("m_nChooseFinished"));
		Fresh();
		Play.Run("wait 7", "tap DontAsk");
		Assert.Equal("1.0", PlayerPrefs.GetString("VersionRated"));
	}

	[Fact]
	public void TheBannerHidesOnCoverAndEveryThirdReplayShowsAnInterstitial()
	{
		Play.Start();
		// (.|\n)* spans line breaks, so this checks that the three messages appear in this order.
		Assert.Matches("banner hidden(.|\n)*CoverAll(.|\n)*banner shown", Output(() => Play.ToSelect("Chase")));
		for (int i = 1; i <= 3; i++)
		{
			string ads = Output(() => { Play.Run("wait 1", "tap Replay"); Play.ToSelect(); });
			// Replays 1 and 2 show and request nothing; replay 3 does both.
			Assert.Equal(i == 3, ads.Contains("interstitial shown"));
			Assert.Equal(i == 3, ads.Contains("interstitial requested"));
		}
	}

	[Fact]
	public void EveryFifthNextShowsAnInterstitial()
	{
		Play.Start(() => PlayerPrefs.SetInt("OpenTutorialPage4", 1));
		Core.System.gambleChance = 0;
		Play.ToSelect("Chase");
		for (int i = 1; i <= 5; i++)
		{
			Play.Tap(Play.Cup(true));
			Play.Until(() => Commands.Visible(GameObject.Find("NextButton")));
			// Only the fifth Next, when i is 5, prints an interstitial.
			Assert.Equal(i == 5, Output("wait 1", "tap NextButton").Contains("interstitial shown"));
			Play.ToSelect();
		}
	}

	[Fact]
	public void TheOfferWallButtonCallsTheAndroidActivity()
	{
		Play.Start();
		Assert.Contains("OpenWallMetaps", Output("click 45 685"));
	}
}
