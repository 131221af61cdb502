/*
 * Drives the tutorial screen through SendMessage calls by method name. ShowTutorialWindow hides
 * the main menu and shows the tutorial root, back button and page menu. OpenPage1 to OpenPage6
 * hide the page opened before, show one page and hide the menu. Back closes an open page and
 * returns to the menu, or leaves the tutorial for the main menu. OpenTutorialInGame shows one page
 * during play, and Update closes it on the next mouse press.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour {

	public GameObject main;
	public GameObject backButton;

	public GameObject menu;

	/// <summary>
	/// True while a page opened from the menu is shown; Back uses it to choose between closing the
	/// page and leaving the tutorial.
	/// </summary>
	bool isOpenTutorialPage;

	/// <summary>
	/// Zero-based index of the shown page, used by Back and Update to hide it.
	/// </summary>
	int indexPageOpenCur;

	/// <summary>
	/// Cleared for half a second after each page opens, so during that time Back does nothing.
	/// </summary>
	bool canClickBack = true;

	public GameObject[] pageTutorial;

	/// <summary>
	/// While true, Update waits for a mouse press to close the page, and the OpenPage methods skip
	/// their analytics call.
	/// </summary>
	bool isOpenningTutorialInGame;

	/// <summary>
	/// Set only for in-game page 4, so that closing it does not restart play.
	/// </summary>
	bool isShowTutorialGambleInGame;

	float timeFirstSeeTutorInGame;
	/// <summary>
	/// The value -1 means there is no earlier page to hide; Start and Back set it.
	/// </summary>
	[HideInInspector]
	public int indexTutorialPrev;

	// Use this for initialization
	void Start () {
	
		indexTutorialPrev = -1;
	}
	
	// Update is called once per frame
	void Update () {

		// if openning tutorial in game then can close
		if(isOpenningTutorialInGame && Input.GetMouseButtonDown(0)){
			main.SendMessage("Hide");
			pageTutorial[indexPageOpenCur].SendMessage("SetScale",false);
			isOpenningTutorialInGame = false;
			// if in replay game , auto show tutorial gamble 
						if(isShowTutorialGambleInGame){
							isShowTutorialGambleInGame = false;
						}else{
							// Play restarts only for pages other than 4; for page 4 the flag is
							// just cleared.
							StartCoroutine (Core.System.StartPlay());
						}

			StartCoroutine(SoundEffectManager.SoundWithDelay("moveuieffect",true,0.1f));

				
			// Reports how many seconds the in-game page stayed open.
			PlaytomicManager.P6_TimeSeeTutorialInGames( Time.timeSinceLevelLoad - timeFirstSeeTutorInGame );
		}
	}

	/// <summary>
	/// indexPageOpen is one-based and must be from 1 to pageTutorial.Length; for example, 4 shows
	/// pageTutorial[3] and sets the gamble flag.
	/// </summary>
	void OpenTutorialInGame(int indexPageOpen){

		StartCoroutine(SoundEffectManager.SoundWithDelay("moveuieffect",true,0.5f));

		indexPageOpenCur = indexPageOpen-1;
		main.SendMessage("Show");
		menu.SendMessage("Hide");
		pageTutorial[indexPageOpen-1].SendMessage("SetScale",true);
		isOpenningTutorialInGame = true;

		if(indexPageOpen == 4){ // open tutorial gambling
			isShowTutorialGambleInGame = true;
		}
		timeFirstSeeTutorInGame = Time.timeSinceLevelLoad;
	}


	void playSoundMenu(){

		StartCoroutine(SoundEffectManager.SoundWithDelay("menuslide" , true , 0.5f));
	}

	/// <summary>
	/// The six OpenPage methods differ only in page index and analytics call.
	/// </summary>
	void OpenPage1(){

		// Stop the old page's tween before hiding it, so a running tween does not keep moving it.
		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 0;
		pageTutorial[0].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");
	
		if(isOpenningTutorialInGame==false) PlaytomicManager.P5_1_ClickTutorialNormal();
		indexTutorialPrev = 0;

		// Starts the lockout that keeps Back from closing this page at once.
		StartCoroutine(CanClickBackWithDelay());

	}
	void OpenPage2(){

		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 1;
		pageTutorial[1].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");

		if(isOpenningTutorialInGame==false) PlaytomicManager.P5_2_ClickTutorialMemory();
		indexTutorialPrev = 1;

		StartCoroutine(CanClickBackWithDelay());
	}
	void OpenPage3(){

		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 2;
		pageTutorial[2].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");

		if(isOpenningTutorialInGame==false) PlaytomicManager.P5_3_ClickTutorialitems();
		indexTutorialPrev = 2;

		StartCoroutine(CanClickBackWithDelay());
	}
	void OpenPage4(){

		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 3;
		pageTutorial[3].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");

		if(isOpenningTutorialInGame==false) PlaytomicManager.P5_4_ClickTutorialGamble();
		indexTutorialPrev = 3;

		StartCoroutine(CanClickBackWithDelay());
	}


	void OpenPage5(){

		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 4;
		pageTutorial[4].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");

		if(isOpenningTutorialInGame==false) PlaytomicManager.P5_5_ClickTutorialInterfererence();
		indexTutorialPrev = 4;

		StartCoroutine(CanClickBackWithDelay());
	}

	void OpenPage6(){

		if(indexTutorialPrev != -1){
			iTween.Stop( pageTutorial[indexTutorialPrev].gameObject );
			pageTutorial[indexTutorialPrev].SendMessage("Hide");
		}

		playSoundMenu();
		indexPageOpenCur = 5;
		pageTutorial[5].SendMessage("Show");
		isOpenTutorialPage = true;
		menu.SendMessage("Hide");

		if(isOpenningTutorialInGame==false)PlaytomicManager.P5_6_ClickTutorialShop();
		indexTutorialPrev = 5;

		StartCoroutine(CanClickBackWithDelay());
	}


	void ShowTutorialWindow(){

		StartCoroutine(SoundEffectManager.SoundWithDelay("moveuieffect",true,0.5f));

		Debug.Log("Show Tutorial");
		Core.GUI.Hide("MainMenu");

		main.SendMessage("Show");

		backButton.SendMessage("Show");

		// The page menu is shown with SetScale here, while Back shows it with Show.
		menu.SendMessage("SetScale",true);

		Core.GUI.MenuShowCur = "Tutorial";
	}
	IEnumerator CanClickBackWithDelay(){
		canClickBack = false;
		yield return new WaitForSeconds(0.5f);
		canClickBack = true;
	}
	void Back(){
		if(isOpenTutorialPage){ // back to tutorial's menu
			if(canClickBack){ 
				// Reset so the next OpenPage does not hide this page a second time.
				indexTutorialPrev = -1;
				pageTutorial[ indexPageOpenCur ].SendMessage("Hide");
				isOpenTutorialPage = false;
				menu.SendMessage("Show");
				playSoundMenu();
			}
			
		}else{ // Back to Main Menu
			Core.GUI.Show("MainMenu");
			main.SendMessage("Hide");

			backButton.SendMessage("Hide");
		}

		

	}
}
