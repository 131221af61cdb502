/*
 * Plays Chase rounds in which the bird or a flying ball appears, and follows the bird's state and
 * action queue or the ball and the glass it cracks. Round seeds Host.Reset so the same visitor
 * comes on each run. It builds the scene itself so that a test can change Core.System between
 * building the scene and the menu.
 */
using System;
using UnityEngine;
using Xunit;

public class BirdAndBallTests
{
	/// <summary>A Chase round at the saved level, started with the seed that makes the bird or a ball come.</summary>
	static void Round(int seed, int level, Action prefs = null, Action built = null)
	{
		// The seed decides whether the bird or a ball comes; Play.Start resets without a seed.
		Host.Reset(seed);
		PlayerPrefs.SetInt("levelChase", level);
		PlayerPrefs.SetInt("OpenTutorialPage3", 1);
		PlayerPrefs.SetInt("OpenTutorialPage5", 1);
		if (prefs != null) prefs();
		Scene.Build();
		// Runs after the scene is built and before the round starts, so a test can read the bird's
		// FlyPath or set Core.System.bChcBird in time.
		if (built != null) built();
		Play.Run("wait 7", "tap RemindLater", "wait 1", "tap PlayButton", "wait 1", "tap Chase");
	}

	static GameObject Ball()
	{
		// Returns the first object carrying a FlyingScript, or null while no ball is in flight.
		foreach (GameObject go in Host.Objects())
			if (go.GetComponent<FlyingScript>() != null) return go;
		return null;
	}

	[Fact]
	public void TheBirdFliesAroundLandsWorksOnTheGroundAndATapSendsItAway()
	{
		Vector3[] waypoints = null;
		Round(3, 3, null, () => waypoints = Array.ConvertAll(Core.System.birdScript.FlyPath, t => t.position));
		BirdScript bird = Core.System.birdScript;
		Assert.Equal("fly", bird.myQueue[0].type);
		Play.Until(() => bird.state == BirdScript.bState.OnGround, 10);
		// Landing must leave the FlyPath waypoints where they were.
		Assert.Equal(waypoints, Array.ConvertAll(bird.FlyPath, t => t.position));
		Play.Until(() => bird.myQueue.Count > 0 && bird.myQueue[0].type != "fly", 10);
		// While the bird works on the ground, its shadow sits under it in x to 3 decimals and is
		// visible.
		Assert.Equal(bird.transform.position.x, bird.shadow.position.x, 3);
		Assert.True(bird.shadow.renderer.material.color.a > 0);
		Play.Run("tap Bird");
		Assert.Equal("flyout", bird.myQueue[0].type);
		Play.Until(() => bird.state == BirdScript.bState.OutScreen, 10);
		Assert.False(Commands.Visible(bird.gameObject));
	}

	[Fact]
	public void CallHelpWalksALandedBirdToTheBallCup()
	{
		Round(6, 3, () => PlayerPrefs.SetInt("ItemAsk", 1), () => Core.System.bChcBird = 100);
		BirdScript bird = Core.System.birdScript;
		Play.ToSelect();
		Play.Until(() => bird.state == BirdScript.bState.OnGround, 10);
		BirdQueue work = bird.myQueue[0];
		// Called as the bird starts a new item, so the walk ends before that item's wait.
		Play.Until(() => bird.myQueue[0] != work, 10);
		Play.Run("tap CallHelp");
		Cup ball = Play.Cup(true);
		Play.Until(() => bird.myQueue.Count > 0 && bird.myQueue[0].type == "peck", 10);
		Assert.Equal(BirdScript.bState.OnGround, bird.state);
		Assert.True(Vector3.Distance(bird.transform.position, ball.transform.position) < 1.5f);
		BirdQueue peck = bird.myQueue[0];
		// The peck at the ball cup is still the first queue item 3.9 seconds later.
		Play.Run("wait 3.9");
		Assert.Same(peck, bird.myQueue[0]);
	}

	[Fact]
	public void ABirdTappedOnItsWayToAdviseComesBackInALaterRound()
	{
		Round(3, 3, () => PlayerPrefs.SetInt("ItemAsk", 1));
		BirdScript bird = Core.System.birdScript;
		Play.ToSelect();
		// The bird is tapped 0.3 seconds after CallHelp, while still flying in, and leaves at
		// once.
		Play.Run("wait 1", "tap CallHelp", "wait 0.3", "tap Bird");
		Assert.Equal("flyout", bird.myQueue[0].type);
		Play.Tap(Play.Cup(true));
		Play.Until(() => Commands.Visible(GameObject.Find("NextButton")));
		Play.Run("wait 8");
		// Setting bChcBird to 100 just before Next makes the bird come back in the next round.
		Core.System.bChcBird = 100;
		Play.Run("tap NextButton");
		Play.Until(() => bird.state == BirdScript.bState.OnGround, 20);
	}

	[Fact]
	public void ATappedBallFallsAndIsGoneAfterThreeSeconds()
	{
		Round(10, 6);
		GameObject ball = null;
		Play.Until(() => (ball = Ball()) != null, 10);
		Play.Until(() => ball.transform.position.z < 4, 5);
		Play.Run("tap " + ball.name);
		Assert.True(ball.rigidbody.useGravity);
		// The tapped ball is destroyed between 2.8 and 3.1 seconds after the tap; Unity's
		// overloaded == makes a destroyed object equal null. A ball tapped in flight leaves no
		// glass.
		Play.Run("wait 2.8");
		Assert.True(ball != null);
		Play.Run("wait 0.3");
		Assert.True(ball == null);
		Assert.Null(GameObject.Find("Glass(Clone)"));
	}

	[Fact]
	public void AfterTheSceneLoadsAgainATapHitsTheBirdOnce()
	{
		Round(3, 3);
		// Destroys every object through a copied list, then rebuilds the scene without resetting
		// the host, so the prefs saved by the first Round remain.
		foreach (GameObject go in new System.Collections.Generic.List<GameObject>(Host.Objects())) UnityEngine.Object.Destroy(go);
		Scene.Build();
		Core.System.bChcBird = 100;
		Play.Run("wait 7", "tap RemindLater", "wait 1", "tap PlayButton", "wait 1", "tap Chase");
		BirdScript bird = Core.System.birdScript;
		Play.Until(() => bird.state == BirdScript.bState.OnGround, 20);
		// Exactly one ClickBall for one tap shows that the rebuilt scene handles the tap once.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(SoundAdsTests.Output("tap Bird"), "ClickBall"));
	}

	[Fact]
	public void ABallAtTheEndOfItsPathCracksTheGlassAndTapsClearIt()
	{
		Round(10, 6);
		Play.Until(() => GameObject.Find("Glass(Clone)") != null, 15);
		GlassScript glass = GameObject.Find("Glass(Clone)").GetComponent<GlassScript>();
		// Four taps, with a pause after the first two, break the glass: its first piece falls, and
		// the glass is destroyed 1.5 seconds later.
		Play.Run("tap Glass(Clone)", "tap Glass(Clone)", "wait 0.6", "tap Glass(Clone)", "tap Glass(Clone)");
		Assert.True(glass.rigid[0].useGravity);
		Play.Run("wait 1.5");
		Assert.True(glass == null);
	}
}
