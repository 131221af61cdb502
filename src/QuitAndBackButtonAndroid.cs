/*
 * Maps the Escape key, which Unity also raises for the Android back button, to the back action of
 * the menu Core.GUI reports as current. From the main menu it opens the quit prompt; on most other
 * screens it forwards OnFingerUp to the button that leaves that screen. After each press it
 * ignores Escape for one second. The fade helpers tween the alpha of textDiscribe through iTween's
 * onupdate callback.
 */
using UnityEngine;
using System.Collections;

public class QuitAndBackButtonAndroid : MonoBehaviour {

	public GameObject shopB,creditsB,gamemodeB,tutorB;
	public tk2dTextMesh textDiscribe;
	bool canclickBack = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape) && canclickBack){

			if(Core.GUI.MenuShowCur == "MainMenu"){
				StartCoroutine(SoundEffectManager.SoundWithDelay("moveuieffect", true, 0.5f));
				Core.GUI.Show("Quit");
				Core.GUI.Hide("MainMenu");
			}
			else if(Core.GUI.MenuShowCur == "GameMode"){
				// GameMode, GamePlay, Lose and Next all go back through the game mode button; Lose
				// and Next hide their panel first.
				gamemodeB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "GamePlay"){
				gamemodeB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Lose"){
				Core.GUI.Hide("Lose");
				gamemodeB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Next"){
				Core.GUI.Hide("Next");
				gamemodeB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Credits"){
				creditsB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Shop"){
				shopB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Tutorial"){
				tutorB.SendMessage("OnFingerUp");
			}
			else if(Core.GUI.MenuShowCur == "Quit"){
				QuitNo();
			}
			else if(Core.GUI.MenuShowCur == "MoreGames"){
				// For MoreGames only the recorded menu name changes; nothing is shown or hidden
				// here.
				Core.GUI.MenuShowCur = "MainMenu";
			}


			// The one-second lock applies even when no branch matched, so a second Escape within
			// that second is dropped.
			canclickBack = false;
			StartCoroutine(ChangeCanClickBacktoTrue());
		}
	}

	IEnumerator ChangeCanClickBacktoTrue(){
		yield return new WaitForSeconds(1f);
		canclickBack = true;
	}
	
	void Show()
	{

	}

	void Hide()
	{

	}

	void textDisCribeFadeOut(float delay){
		iTween.ValueTo(gameObject,iTween.Hash(
			"delay",delay,
			"from",1,
			"to",0,
			"time",0.5f,
			"easetype",iTween.EaseType.linear,
			"onupdate","FadeAlphaTextDiscribe"
		));
	}

	void textDisCribeFadein(float time){
		iTween.ValueTo(gameObject,iTween.Hash(
			"delay",1f,
			"from",0,
			"to",1,
			"time",time,
			"easetype",iTween.EaseType.linear,
			"onupdate","FadeAlphaTextDiscribe"
		));
	}

	void FadeAlphaTextDiscribe(float alpha){
		// Rebuilds the color with the same RGB and the new alpha; Commit is needed for the text
		// mesh to show the change.
		textDiscribe.color = new Color(textDiscribe.color.r, textDiscribe.color.g, textDiscribe.color.b, alpha);
		textDiscribe.Commit();
	}
	
	void QuitYes(){
		Application.Quit();
	}
	void QuitNo(){
		Core.GUI.Show("MainMenu");
		Core.GUI.Hide("Quit");
	}
}
