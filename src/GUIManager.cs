using UnityEngine;
using System.Collections;

/// <summary>
/// Shows and hides the menus by name, keeps the gameplay texts up to date and takes the menu
/// buttons' messages. It sits on the GUI root and its Awake runs before CupSystem's.
/// </summary>
public class GUIManager : MonoBehaviour {
	/// <summary>
	/// Seconds the splash is on screen before the main menu comes.
	/// </summary>
	public float wait = 6f;
	public GameObject rating;
	public GameObject ad;
	
	public GameObject flareLightPrefab;
	public GameObject coinUpPrefab;
	
	public tk2dTextMesh pointText;
	public tk2dTextMesh getScoreText;
	public tk2dTextMesh stageText;
	
	/// <summary>
	/// The last screen shown among those the back key knows.
	/// </summary>
	public string MenuShowCur = "";
	private string[] backMenus = {"MainMenu", "GameMode", "GamePlay", "Lose", "Next", "Credits", "Shop", "Quit"};
	
	void Awake () {
		Core.GUI = this;
	}
	
	void Start () {
		StartCoroutine(EndSplash());
	}
	
	IEnumerator EndSplash () {
		yield return new WaitForSeconds(wait);
		Show("MainMenu");
		if (rating != null) rating.SendMessage("FadeIn", SendMessageOptions.DontRequireReceiver);
		if (ad != null) ad.SendMessage("LoadFinished", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Sends Show to the named menu and all its children.
	/// </summary>
	public void Show (string name) {
		GameObject menu = GameObject.Find(name);
		if (menu != null) {
			menu.BroadcastMessage("Show", SendMessageOptions.DontRequireReceiver);
		}
		if (System.Array.IndexOf(backMenus, name) >= 0) {
			MenuShowCur = name;
		}
	}
	
	public void Hide (string name) {
		GameObject menu = GameObject.Find(name);
		if (menu != null) {
			menu.BroadcastMessage("Hide", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void UpdatePoint () {
		pointText.text = Core.System.point.ToString();
		pointText.Commit();
	}
	
	public void UpdateCash () {
		TrackObject.UpdateCash();
	}
	
	public void UpdateGetScore () {
		getScoreText.text = Core.System.getScore.ToString();
		getScoreText.Commit();
	}
	
	public void InitializeGameplayUI () {
		UpdatePoint();
		UpdateGetScore();
		if (stageText != null) {
			stageText.text = "Level " + Core.System.level;
			stageText.Commit();
		}
	}
	
	/// <summary>
	/// The rising number of the cash won in a gamble, placed under the GUI at the prefab's own
	/// local position.
	/// </summary>
	public void InstanceCoinUp () {
		GameObject go = Instantiate(coinUpPrefab) as GameObject;
		go.transform.parent = transform;
		go.transform.localPosition = coinUpPrefab.transform.localPosition;
		go.GetComponent<CoinUp>().Play(Core.System.gambleCash);
	}
	
	public void ScoreTransferComplete () {
		Show("Next");
	}
	
	#region Button messages
	public void OpenGameMode () {
		Hide("MainMenu");
		ShowGameMode();
	}
	
	/// <summary>
	/// Shows the game mode menu with each mode's saved and best level. The game mode button, hidden
	/// with GamePlay, takes input again: the back key goes through it from this menu.
	/// </summary>
	void ShowGameMode () {
		Show("GameMode");
		Show("GameModeButton");
		GameObject.Find("GameMode").BroadcastMessage("SetStage", SendMessageOptions.DontRequireReceiver);
	}
	
	public void BackToMainMenu () {
		Hide("GameMode");
		Show("MainMenu");
	}
	
	/// <summary>
	/// index is a GameMode (0 Chase, 1 Advance, 2 Memory); the round starts at the mode's saved
	/// level.
	/// </summary>
	public void StartMode (int index) {
		CupSystem system = Core.System;
		system.mode = (GameMode) index;
		system.level = PlayerPrefs.GetInt("level" + system.mode, 1);
		system.status = SwitchStatus.Ready;
		Hide("GameMode");
		// An in-game tutorial page may come before GamePlay is shown; the back key already
		// treats this as a round.
		MenuShowCur = "GamePlay";
		system.StartCoroutine(system.StartPlay());
	}
	
	/// <summary>
	/// Stops the round and goes back to the game mode menu. While that menu is the current
	/// screen (the back key sends here too), it goes on to the main menu.
	/// </summary>
	public void BackToGameMode () {
		if (MenuShowCur == "GameMode") {
			BackToMainMenu();
			return;
		}
		CupSystem system = Core.System;
		system.StopAllCoroutines();
		iTween.Stop(system.gameObject);
		foreach (Cup cup in system.cups) {
			iTween.Stop(cup.gameObject);
		}
		// A gamble left open would keep the next round from covering its cups.
		system.gambleScript.StopAllCoroutines();
		system.gambleScript.isPlayGamble = false;
		system.waitForGamble = false;
		system.gamblePoint = 0;
		system.gambleCash = 0;
		system.gambleScript.gambleRope.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
		system.gambleScript.gambleMenu.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
		foreach (PlateMemoryScript plate in system.memScript.plates) {
			plate.Hide();
		}
		
		Hide("GamePlay");
		Hide("Replay");
		Hide("HelpItem");
		Hide("Questions");
		Hide("Win");
		Hide("Next");
		Hide("Lose");
		ShowGameMode();
	}
	
	public void NextLevel () {
		if (Core.System.status != SwitchStatus.Win) return;
		Hide("Win");
		Hide("Next");
		Core.System.NextLevel();
	}
	
	public void Retry () {
		if (Core.System.status != SwitchStatus.Lose) return;
		Hide("Lose");
		Core.System.Retry();
	}
	
	public void OpenShop () {
		Hide("MainMenu");
		Show("Shop");
	}
	
	/// <summary>
	/// Opens the shop from the Next panel; with inGame set, the shop's back button shows Next
	/// and GamePlay again.
	/// </summary>
	public void OpenShopFromNext () {
		Hide("Next");
		Core.System.shop.inGame = true;
		Show("Shop");
	}
	
	public void OpenCredits () {
		Hide("MainMenu");
		Show("Credits");
	}
	#endregion
}
