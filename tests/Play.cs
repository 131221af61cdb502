// Drives the example's scene the way a player does, through its typed commands.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A fresh scene; prefs may be set before it loads.</summary>
	public static void Start(Action prefs = null)
	{
		Host.Reset();
		if (prefs != null) prefs();
		Scene.Build();
		Run("wait 7", "tap RemindLater", "wait 1");
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	/// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
	public static void Until(Func<bool> condition, float seconds = 40)
	{
		for (float t = 0; !condition(); t += Time.deltaTime)
		{
			Assert.True(t < seconds, "timed out");
			Host.Frame();
		}
	}

	/// <summary>From the main menu into the given mode, up to the picking of cups.</summary>
	public static void ToSelect(string mode)
	{
		Run("tap PlayButton", "wait 1", "tap " + mode);
		ToSelect();
	}

	/// <summary>Closes an in-game tutorial page if one opens, then waits for the picking.</summary>
	public static void ToSelect()
	{
		Run("wait 1");
		if (Commands.Visible(GameObject.Find("TutorialBG"))) Run("click 640 100");
		Until(() => Core.System.status == SwitchStatus.Select);
	}

	public static Cup Cup(bool overBall)
	{
		return Core.System.cups.Find(c => c.tag == "Cup" && (c.hegdehog.tag == "Ball") == overBall);
	}

	public static void Tap(Component c) { Run("tap " + c.name); }
}
