using UnityEngine;

/// <summary>
/// Static links to the game's single parts: the cup system, the GUI manager and the help item
/// counts. CupSystem and GUIManager set their own link in Awake.
/// </summary>
public static class Core {
	public static CupSystem System;
	public static GUIManager GUI;
	
	/// <summary>
	/// Help item counts, kept in PlayerPrefs under ItemDest, ItemTwice and ItemAsk.
	/// </summary>
	public static class Data {
		public static int itemDest;
		public static int itemTwice;
		public static int itemAsk;
		
		public static void LoadItem () {
			itemDest = PlayerPrefs.GetInt("ItemDest", 0);
			itemTwice = PlayerPrefs.GetInt("ItemTwice", 0);
			itemAsk = PlayerPrefs.GetInt("ItemAsk", 0);
		}
		
		public static void SaveItem () {
			PlayerPrefs.SetInt("ItemDest", itemDest);
			PlayerPrefs.SetInt("ItemTwice", itemTwice);
			PlayerPrefs.SetInt("ItemAsk", itemAsk);
		}
	}
}
