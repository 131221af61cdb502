/*
 * Checks the parts that move on their own or follow input: clouds, the gamble and sign ropes, side
 * buttons held at screen positions, backgrounds chosen by aspect, finger gestures, flares and the
 * floating cash label. Clones finds instantiated copies by name, Any finds an object by name even
 * when it is inactive, and Near compares vectors to within 0.01.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MovingPartsTests
{
	static List<GameObject> Clones(string prefix)
	{
		// Instantiated copies carry the "(Clone)" suffix, so scene objects with the same prefix
		// are left out.
		return Host.Objects().Where(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)")).ToList();
	}

	/// <summary>
	/// First throws if no object has this name.
	/// </summary>
	static GameObject Any(string name) { return Host.Objects().First(o => o.name == name); }

	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }

	/// <summary>A Chase round at level 5 that offers the gamble (seed 0), up to the rope coming in.</summary>
	static void ToGamble()
	{
		// At level 5 the first Chase round offers the gamble, so this waits for that offer.
		Play.Start(() =>
		{
			PlayerPrefs.SetInt("levelChase", 5);
			PlayerPrefs.SetInt("OpenTutorialPage3", 1);
			PlayerPrefs.SetInt("OpenTutorialPage4", 1);
			PlayerPrefs.SetInt("OpenTutorialPage5", 1);
		});
		Play.Run("tap PlayButton", "wait 1", "tap Chase");
		Play.Until(() => Core.System.waitForGamble);
	}

	[Fact]
	public void CloudsDriftFromSideToSideAndAreReplaced()
	{
		Play.Start();
		// One cloud is there at the start and three after 14 seconds.
		Assert.Single(Clones("Cloud"));
		Play.Run("wait 14");
		List<GameObject> clouds = Clones("Cloud");
		Assert.Equal(3, clouds.Count);
		GameObject cloud = clouds[0];
		float x = 0;
		// Records the cloud's x each frame until it is destroyed, so x ends as its last position:
		// 12.7 to 13 from the centre on either side. The count is then back to 3.
		Play.Until(() => { if (cloud == null) return true; x = cloud.transform.position.x; return false; }, 10);
		Assert.InRange(Mathf.Abs(x), 12.7f, 13);
		Assert.Equal(3, Clones("Cloud").Count);
	}

	[Fact]
	public void RopeLinesFollowTheirJoints()
	{
		ToGamble();
		Play.Run("wait 1");
		Rope rope = GameObject.Find("RopeRoot").GetComponent<Rope>();
		LineRenderer line = rope.GetComponent<LineRenderer>();
		// The rope hangs at local y 3, and its line passes through every joint but is disabled.
		Assert.Equal(3, rope.transform.localPosition.y, 3);
		Assert.Equal(rope.joints.Select(j => j.position), line.positions);
		Assert.Equal(0.1f, rope.joints[3].rigidbody.mass);
		Assert.Equal(2, rope.joints[3].GetComponent<SpringJoint>().spring);
		Assert.False(line.enabled);
		// The sign's line went up with the main menu.
		LineRope sign = Any("SignRope").GetComponent<LineRope>();
		Assert.Equal(sign.joints.Select(j => j.position), sign.GetComponent<LineRenderer>().positions);
		Assert.True(sign.joints[0].position.y > 20);
	}

	[Fact]
	public void SideButtonsKeepTheirScreenCornersAndSlideOutWithTheMainMenu()
	{
		Play.Start(() => Host.SetScreen(1024, 768));
		// At 1024 by 768 the buttons sit at fixed fractions of the screen: 76.8 is 7.5% of 1024
		// and 645.12 is 84% of 768. The sound button's 947.2 is 92.5% of 1024 and its 76.8 is 10%
		// of 768.
		Near(new Vector2(76.8f, 645.12f), Commands.ScreenPoint(GameObject.Find("TutorialButton")));
		Near(new Vector2(947.2f, 76.8f), Commands.ScreenPoint(GameObject.Find("SoundButton")));
		// Starts again at the default screen size. The button must come back to its shown point
		// after sliding out and in with the main menu.
		Play.Start();
		GameObject tutorial = GameObject.Find("TutorialButton");
		Vector2 shown = Commands.ScreenPoint(tutorial);
		Play.Run("tap TutorialButton", "wait 1");
		Assert.False(Commands.Visible(tutorial));
		// The tutorial menu's scale goes from 1 to 0 when a page opens, and the page's scale goes
		// to 1.
		Assert.Equal(Vector3.one, GameObject.Find("TutorialMenu").transform.localScale);
		Play.Run("tap TutorialPage3", "wait 1");
		Assert.Equal(Vector3.zero, GameObject.Find("TutorialMenu").transform.localScale);
		Assert.Equal(Vector3.one, GameObject.Find("Page3").transform.localScale);
		Play.Run("tap TutorialBack", "wait 1", "tap TutorialBack", "wait 1");
		Near(shown, Commands.ScreenPoint(tutorial));
		Assert.True(Commands.Visible(GameObject.Find("PlayButton")));
	}

	[Fact]
	public void OnlyTheBackgroundForTheAspectAndNoIPhoneOnlyObjectAreActive()
	{
		Play.Start();
		// On the default screen only the wide background is active, and 1024 by 768 switches to
		// the narrow one. iPhoneOnly stays off, while iPadOnly and HighDeviceOnly are on.
		Assert.True(Any("BGWide").active);
		Assert.False(Any("BGNarrow").active);
		Assert.False(Any("iPhoneOnly").active);
		Assert.True(Any("iPadOnly").active && Any("HighDeviceOnly").active);
		Play.Start(() => Host.SetScreen(1024, 768));
		Assert.False(Any("BGWide").active);
		Assert.True(Any("BGNarrow").active);
	}

	[Fact]
	public void GesturesFollowTheFingerAndTapOrLongPressTheLogo()
	{
		Play.Start();
		Play.Run("click 100 200");
		// The finger mark follows the click: its world position maps back to screen point (100,
		// 200) at depth 5.
		Near(new Vector3(100, 200, 5), Camera.main.WorldToScreenPoint(GameObject.Find("FingerMark").transform.position));
		GameObject logo = GameObject.Find("Logo");
		int taps = 0, presses = 0;
		logo.GetComponent<TBTap>().OnTap += t => taps++;
		logo.GetComponent<TBLongPress>().OnLongPress += p => presses++;
		Play.Run("tap Logo");
		Assert.Equal(1, taps);
		// A 1.2 second press fires one long press and no extra tap.
		Host.Press(Commands.ScreenPoint(logo));
		Play.Run("wait 1.2");
		Host.Release(Commands.ScreenPoint(logo));
		Play.Run("wait 1");
		Assert.Equal(1, presses);
		Assert.Equal(1, taps);
	}

	[Fact]
	public void FlaresBurstAndGoAndTheWonCashFloatsUpAndGoes()
	{
		ToGamble();
		// Twelve flares appear within 3 seconds and are more than 3 units from GambleFlare half a
		// second later. They are gone 4 seconds after that.
		Play.Until(() => Clones("Flare").Count == 12, 3);
		Play.Run("wait 0.5");
		Assert.All(Clones("Flare"), f => Assert.True((f.transform.position - GameObject.Find("GambleFlare").transform.position).magnitude > 3));
		Play.Run("wait 4");
		Assert.Empty(Clones("Flare"));

		Play.Run("tap PlayGamble", "wait 1", "tap Stake2");
		Play.ToSelect();
		Play.Tap(Play.Cup(true));
		Play.Until(() => Clones("CoinUp").Count > 0, 10);
		GameObject coin = Clones("CoinUp")[0];
		// The label shows the cash won, which is the total minus the 5 starting cash. It rises 1
		// unit in a second and is destroyed 0.3 seconds later.
		Assert.Equal((Core.System.cash - 5).ToString(), coin.GetComponent<tk2dTextMesh>().text);
		float y = coin.transform.position.y;
		Play.Run("wait 1");
		Assert.Equal(y + 1, coin.transform.position.y, 3);
		Play.Run("wait 0.3");
		Assert.True(coin == null);
	}
}
