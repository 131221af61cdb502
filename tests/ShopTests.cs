/*
 * Opens the shop from the main menu or after a won round and checks previews, purchases with
 * points and cash, equipping, scrolling and the cash store page. Agree checks that the top bar,
 * the shop and PlayerPrefs show the same points and cash. Logged captures the console, where the
 * game writes its "[metric]" and "[store]" lines, so tests can see which events fired. A fresh
 * scene starts with 3000 points and 5 cash.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static ShopScript Shop { get { return Core.System.shop; } }

	/// <summary>
	/// Opens the shop, taps a category button and waits 1.5 seconds for the page to settle.
	/// </summary>
	static void Page(string button) { Play.Run("tap ShopButton", "wait 1", "tap " + button, "wait 1.5"); }

	static bool Shown(string name) { return Commands.Visible(GameObject.Find(name)); }

	static ItemStatus Status(string pet) { return Shop.PetItem[pet].status; }

	static string Text(string name) { return GameObject.Find(name).GetComponent<tk2dTextMesh>().text; }

	/// <summary>The top texts, the shop's texts and the saved amounts agree.</summary>
	static void Agree(int point, int cash)
	{
		Assert.Equal(point.ToString(), Text("PointText"));
		Assert.Equal(point.ToString(), Text("ShopPoint"));
		Assert.Equal(point, PlayerPrefs.GetInt("Point"));
		Assert.Equal(cash.ToString(), Text("CashText"));
		Assert.Equal(cash.ToString(), Text("ShopCash"));
		// Cash is read with a default of 5 because GetInt returns that default when the key was
		// never saved.
		Assert.Equal(cash, PlayerPrefs.GetInt("Cash", 5));
	}

	static string Logged(params string[] lines)
	{
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		// Console.Out is restored in finally, even when a command throws, so later output still
		// reaches the console.
		try { Play.Run(lines); } finally { Console.SetOut(stdout); }
		return log.ToString();
	}

	static void StartWith(int point, int cash)
	{
		Play.Start(() => { PlayerPrefs.SetInt("Point", point); PlayerPrefs.SetInt("Cash", cash); });
	}

	[Fact]
	public void APetCostumeIsPreviewedBoughtEquippedAndKeptAfterARestart()
	{
		string file = Path.GetTempFileName();
		// Passing a prefs file to Host.Reset lets the second Reset with the same file read back
		// what was saved, which acts as a restart.
		Host.Reset(0, file);
		Scene.Build();
		Play.Run("wait 7", "tap RemindLater", "wait 1");
		Page("Button Pet");
		Assert.True(Shown("Pirate Item"));
		// The first tap on an unbought item previews it, the second buys it and the third equips
		// it.
		Play.Run("tap Pirate Item", "wait 0.5");
		Assert.Equal("pirate", Shop.pet.renderer.sharedMaterial.mainTexture.name);
		Assert.Equal(ItemStatus.UnBuy, Status("Pirate"));
		// Buying the pirate logs only its own metric and costs 2000 points and no cash, and
		// PetNinja stays unsaved.
		string log = Logged("tap Pirate Item", "wait 0.5");
		Assert.Contains("[metric] BuyPets Pirate", log);
		Assert.DoesNotContain("BuyPets Ninja", log);
		Assert.DoesNotContain("BuyCup", log);
		Assert.Equal(ItemStatus.NoEquip, Status("Pirate"));
		Agree(1000, 5);
		Assert.Equal(0, PlayerPrefs.GetInt("PetNinja"));
		Play.Run("tap Pirate Item", "wait 0.5", "tap BackButton", "wait 1");
		Assert.Equal(ShopPage.ShopMenu, Shop.page);
		Play.Run("tap BackButton", "wait 1");
		Assert.True(Shown("PlayButton"));
		// The equipped costume shows on hegdehogs[1] back in the main menu.
		Assert.Equal("pirate", Core.System.hegdehogs[1].body.renderer.material.mainTexture.name);
		Host.Reset(0, file);
		Scene.Build();
		Play.Run("wait 7");
		// The file is deleted once the scene has loaded from it. The statuses below come from the
		// loaded shop: Pirate equipped, Ninja unbought, and Sparky bought but no longer equipped.
		File.Delete(file);
		Assert.Equal(ItemStatus.Equip, Status("Pirate"));
		Assert.Equal(ItemStatus.UnBuy, Status("Ninja"));
		Assert.Equal(ItemStatus.NoEquip, Status("Sparky"));
	}

	[Fact]
	public void ACupTextureShowsItsEffectAndCashBuysIt()
	{
		Play.Start();
		Page("Button Cup");
		Play.Run("tap Fire Item", "wait 0.5");
		// Previewing a cup texture turns on the shop's emission. Buying it costs 2 cash and no
		// points.
		Assert.True(Core.System.cupEffect.cupShop.enableEmission);
		Assert.Contains("[metric] BuyCup Fire", Logged("tap Fire Item", "wait 0.5"));
		Agree(3000, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("CupFire"));
		Assert.Equal(0, PlayerPrefs.GetInt("CupWood"));
		// Leaving the cup page logs TimeToSeeCupTextures, stops the emission and puts the star
		// texture back.
		Assert.Contains("[metric] TimeToSeeCupTextures", Logged("tap BackButton", "wait 1"));
		Assert.False(Core.System.cupEffect.cupShop.enableEmission);
		Assert.Equal("star", Shop.cup.renderer.sharedMaterial.mainTexture.name);
		Assert.Equal(ShopPage.ShopMenu, Shop.page);
	}

	[Fact]
	public void DraggingScrollsTheListAndTurnsTheModelUntilATap()
	{
		Play.Start();
		Page("Button Pet");
		Assert.False(Shown("Ninja Item"));
		// A vertical drag on the list scrolls Ninja into view. A horizontal drag on the model
		// turns it away from 180 degrees, and a click elsewhere turns it back to about 180.
		Play.Run("drag 1250 600 1250 100", "wait 0.5");
		Assert.True(Shown("Ninja Item"));
		Transform model = GameObject.Find("Model Pet").transform;
		Play.Run("drag 280 360 400 360", "wait 0.2");
		Assert.NotEqual(180, model.eulerAngles.y, 0);
		Play.Run("click 640 700", "wait 1");
		Assert.InRange(model.eulerAngles.y, 179, 181);
	}

	[Fact]
	public void HelpItemsAndGoldAreBoughtWithPoints()
	{
		Play.Start();
		Page("Button Help");
		Play.Run("tap BuyCallHelp3", "wait 0.5");
		Assert.Equal(3, PlayerPrefs.GetInt("ItemAsk"));
		// Three Call Help cost 1000 points. One gold also costs 1000 points and gives one cash.
		Agree(2000, 5);
		Play.Run("tap BackButton", "wait 1", "tap Button Buy Gold", "wait 0.5");
		Agree(1000, 6);
	}

	[Fact]
	public void TooFewPointsOrCashBuyNothing()
	{
		// 900 points and 1 cash are below each price tried: 2000 points for the pirate, 2 cash for
		// Fire and 1000 points for gold. The Cup Killer pack logs no purchase, and nothing
		// changes.
		StartWith(900, 1);
		Page("Button Pet");
		Play.Run("tap Pirate Item", "tap Pirate Item", "tap BackButton", "wait 1", "tap Button Cup", "wait 1.5");
		Play.Run("tap Fire Item", "tap Fire Item", "tap BackButton", "wait 1", "tap Button Buy Gold", "tap Button Help", "wait 1.5");
		Assert.DoesNotContain("[metric] BuyCupKillers10", Logged("tap BuyCupKiller10", "wait 0.5"));
		Assert.Equal(ItemStatus.UnBuy, Status("Pirate"));
		Assert.Equal(ItemStatus.UnBuy, Shop.CupItem["Fire"].status);
		Assert.Equal(0, Core.Data.itemDest);
		Assert.Equal(900, Core.System.point);
		Assert.Equal(1, Core.System.cash);
	}

	[Fact]
	public void TheCashShopAsksTheStoreAndNotPaidAddsNothing()
	{
		Play.Start();
		Page("Button Pet");
		string log = Logged("tap AddCash", "wait 1", "tap CashPack2", "wait 0.5");
		Assert.Equal(ShopPage.CashShop, Shop.page);
		Assert.Contains("[store] product table requested", log);
		// The second pack asks the store for choice 1 while the metric names choice 2. Because
		// nothing is paid, cash stays at 5.
		Assert.Contains("[store] purchase of choice 1", log);
		Assert.Contains("[metric] BuyCashShopChoice2", log);
		Assert.Equal(5, Core.System.cash);
		// Back returns to the page from which the cash shop was opened.
		Play.Run("tap BackButton", "wait 1");
		Assert.Equal(ShopPage.PetShop, Shop.page);
		Assert.False(Shown("CashPack2"));
	}

	[Fact]
	public void TheShopOpenedAfterAWinGoesBackToNext()
	{
		Play.Start();
		Play.ToSelect("Chase");
		Play.Tap(Play.Cup(true));
		Play.Until(() => Shown("NextShopButton"));
		Play.Run("wait 1", "tap NextShopButton", "wait 1");
		Assert.True(Shown("Button Pet"));
		// Back from a shop opened after a win returns to the result screen, not to the main menu.
		Play.Run("tap BackButton", "wait 1");
		Assert.True(Shown("NextButton"));
		Assert.False(Shown("PlayButton"));
	}
}
