/*
 * Slides the button in after six seconds and pulses its scale until the PlayerPrefs key
 * "isEverSeeTutorial" is set. ShowTutorialWindow stops the pulse, sets a fixed scale, records the
 * key and forwards the call to the tutorial manager.
 */
using UnityEngine;
using System.Collections;

public class TutorialButton : MonoBehaviour {
	SideScreenObject buttonMoveMent;
	public GameObject tutorialManager;
	Vector3 scaleTemp;
	// Use this for initialization
	void Start () {
		// Saved before any tween runs, so the pulse target stays 1.1 times the original scale.
		scaleTemp = gameObject.transform.localScale;
		buttonMoveMent = gameObject.GetComponent<SideScreenObject>();
		StartCoroutine( delay(6f) );
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ShowTutorialWindow(){
		PlaytomicManager.P1_5_ClickTutorial();
		iTween.Stop( gameObject );
		gameObject.transform.localScale = 13.20733f*Vector3.one;
		tutorialManager.SendMessage("ShowTutorialWindow");
		PlayerPrefs.SetInt("isEverSeeTutorial", 1);
	}

	void Show(){
		FocusButton();
	}

	void FocusButton(){
		// GetInt returns 0 for a missing key, so the pulse runs until the key is stored as 1.
		if(PlayerPrefs.GetInt("isEverSeeTutorial") ==0 ){iTween.ScaleTo(
				gameObject,
				iTween.Hash(
					"looptype", iTween.LoopType.pingPong,
					"scale", scaleTemp*1.1f,
					"time", 1f,
					"easetype" , iTween.EaseType.easeInOutBack
					)
			);}	
	}

	IEnumerator delay(float time){
		yield return new WaitForSeconds(time);
		buttonMoveMent.Show();
		FocusButton();

	}
}
