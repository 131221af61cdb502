/*
 * Gives each analytics event its own static method, so a caller names an event by calling a method
 * rather than by passing a string. Every method makes exactly one Playtomic.Log call. Those with a
 * parameter use the overload that also takes a value, which the Playtomic client turns into text
 * with the invariant culture. No state is kept and no call order is needed.
 */
using UnityEngine;

/// <summary>
/// Analytics events. Each method sends one event to the Playtomic client, named after the method
/// without its P-number prefix, with the value it is given.
/// </summary>
public static class PlaytomicManager {
	
	// Main menu
	public static void P1_5_ClickTutorial(){ Playtomic.Log("ClickTutorial"); }
	/// <summary>
	/// Mute on and mute off are two separate events with no value, so each direction of the toggle
	/// is counted on its own.
	/// </summary>
	public static void P1_6_1_ClickMuteOn(){ Playtomic.Log("ClickMuteOn"); }
	public static void P1_6_2_ClickMuteOff(){ Playtomic.Log("ClickMuteOff"); }
	
	// Game play
	public static void P3_1_ClickReplay(){ Playtomic.Log("ClickReplay"); }
	public static void P3_2_ClickBird(){ Playtomic.Log("ClickBird"); }
	public static void P3_3_ClickBall(){ Playtomic.Log("ClickBall"); }
	public static void P3_4_BallHitScreen(){ Playtomic.Log("BallHitScreen"); }
	public static void P3_6_2_WinMenuClickNext(){ Playtomic.Log("WinMenuClickNext"); }
	public static void P3_7_1_LoseMenuClickNewGame(){ Playtomic.Log("LoseMenuClickNewGame"); }
	public static void P3_7_2_LoseMenuClickRetry(){ Playtomic.Log("LoseMenuClickRetry"); }
	/// <summary>
	/// The level is boxed as object and sent as the event's value. With the Playtomic client shown,
	/// P3_8_1_LvLoseNormalMode(7) prints "[metric] LvLoseNormalMode 7".
	/// </summary>
	public static void P3_8_1_LvLoseNormalMode(int level){ Playtomic.Log("LvLoseNormalMode", level); }
	public static void P3_8_2_LvWinNormalMode(int level){ Playtomic.Log("LvWinNormalMode", level); }
	public static void P3_8_3_LvLoseAdvanceMode(int level){ Playtomic.Log("LvLoseAdvanceMode", level); }
	public static void P3_8_4_LvWinAdvanceMode(int level){ Playtomic.Log("LvWinAdvanceMode", level); }
	public static void P3_8_5_LvLoseMemoryMode(int level){ Playtomic.Log("LvLoseMemoryMode", level); }
	public static void P3_8_6_LvWinMemoryMode(int level){ Playtomic.Log("LvWinMemoryMode", level); }
	
	// Progress
	public static void P4_1_1_BestStageNormalMode(int level){ Playtomic.Log("BestStageNormalMode", level); }
	/// <summary>
	/// Each mode has two events, best stage and current stage, and each carries a level number as
	/// its value.
	/// </summary>
	public static void P4_1_2_StageNormalMode(int level){ Playtomic.Log("StageNormalMode", level); }
	public static void P4_2_1_BestStageAdvanceMode(int level){ Playtomic.Log("BestStageAdvanceMode", level); }
	public static void P4_2_2_StageAdvanceMode(int level){ Playtomic.Log("StageAdvanceMode", level); }
	public static void P4_3_1_BestStageMemoryMode(int level){ Playtomic.Log("BestStageMemoryMode", level); }
	public static void P4_3_2_StageMemoryMode(int level){ Playtomic.Log("StageMemoryMode", level); }
	public static void P4_4_HavePoint(int point){ Playtomic.Log("HavePoint", point); }
	/// <summary>
	/// The value is the cash passed in, so P4_5_HaveGold(250) prints "[metric] HaveGold 250".
	/// </summary>
	public static void P4_5_HaveGold(int cash){ Playtomic.Log("HaveGold", cash); }
	
	// Tutorial
	public static void P5_1_ClickTutorialNormal(){ Playtomic.Log("ClickTutorialNormal"); }
	public static void P5_2_ClickTutorialMemory(){ Playtomic.Log("ClickTutorialMemory"); }
	public static void P5_3_ClickTutorialitems(){ Playtomic.Log("ClickTutorialitems"); }
	public static void P5_4_ClickTutorialGamble(){ Playtomic.Log("ClickTutorialGamble"); }
	public static void P5_5_ClickTutorialInterfererence(){ Playtomic.Log("ClickTutorialInterfererence"); }
	public static void P5_6_ClickTutorialShop(){ Playtomic.Log("ClickTutorialShop"); }
	/// <summary>
	/// The time is a float formatted with the invariant culture, so 2.5f always logs as "2.5" and
	/// never as "2,5", whatever the device's locale.
	/// </summary>
	public static void P6_TimeSeeTutorialInGames(float time){ Playtomic.Log("TimeSeeTutorialInGames", time); }
	
	// Shop
	public static void P7_1_ClickPetCostumes(){ Playtomic.Log("ClickPetCostumes"); }
	/// <summary>
	/// The pet's name is the event's value, so this one event name covers every pet and the value
	/// tells them apart.
	/// </summary>
	public static void P7_1_1_UsePets(string pet){ Playtomic.Log("UsePets", pet); }
	public static void P7_1_2_BuyPets(string pet){ Playtomic.Log("BuyPets", pet); }
	public static void P7_2_ClickCupTextures(){ Playtomic.Log("ClickCupTextures"); }
	public static void P7_2_1_UseCup(string cup){ Playtomic.Log("UseCup", cup); }
	public static void P7_2_2_BuyCup(string cup){ Playtomic.Log("BuyCup", cup); }
	public static void P7_3_ClickHelpItems(){ Playtomic.Log("ClickHelpItems"); }
	/// <summary>
	/// Each bundle size of each help item has its own event with no value; the count 1, 3 or 10
	/// appears only in the event name.
	/// </summary>
	public static void P7_3_1_1_BuyCupKillers1(){ Playtomic.Log("BuyCupKillers1"); }
	public static void P7_3_1_2_BuyCupKillers3(){ Playtomic.Log("BuyCupKillers3"); }
	public static void P7_3_1_3_BuyCupKillers10(){ Playtomic.Log("BuyCupKillers10"); }
	public static void P7_3_2_1_Buy2ndChance1(){ Playtomic.Log("Buy2ndChance1"); }
	public static void P7_3_2_2_Buy2ndChance3(){ Playtomic.Log("Buy2ndChance3"); }
	public static void P7_3_2_3_Buy2ndChance10(){ Playtomic.Log("Buy2ndChance10"); }
	public static void P7_3_3_1_BuyMegaphone1(){ Playtomic.Log("BuyMegaphone1"); }
	public static void P7_3_3_2_BuyMegaphone3(){ Playtomic.Log("BuyMegaphone3"); }
	public static void P7_3_3_3_BuyMegaphone10(){ Playtomic.Log("BuyMegaphone10"); }
	/// <summary>
	/// The four cash shop choices are told apart only by their event names, none of which carries a
	/// value.
	/// </summary>
	public static void P7_4_1_BuyCashShopChoice1(){ Playtomic.Log("BuyCashShopChoice1"); }
	public static void P7_4_2_BuyCashShopChoice2(){ Playtomic.Log("BuyCashShopChoice2"); }
	public static void P7_4_3_BuyCashShopChoice3(){ Playtomic.Log("BuyCashShopChoice3"); }
	public static void P7_4_4_BuyCashShopChoice4(){ Playtomic.Log("BuyCashShopChoice4"); }
	/// <summary>
	/// Seconds spent looking at a shop page are sent as a float value.
	/// </summary>
	public static void P7_5_1_TimeToSeePetCostumes(float time){ Playtomic.Log("TimeToSeePetCostumes", time); }
	public static void P7_5_2_TimeToSeeCupTextures(float time){ Playtomic.Log("TimeToSeeCupTextures", time); }
	
	// Rating prompt
	public static void P9_1_RateNow(){ Playtomic.Log("RateNow"); }
	public static void P9_2_DontRate(){ Playtomic.Log("DontRate"); }
	/// <summary>
	/// Each string here is the exact event name passed to the client, so editing one, spelling
	/// included, changes the name the client receives.
	/// </summary>
	public static void P9_3_RemidLater(){ Playtomic.Log("RemidLater"); }
}
