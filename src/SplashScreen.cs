/*
 * Plays a splash sequence in which iTween's oncomplete callbacks, called by name on this
 * GameObject, chain each step to the next. The norletra object turns to face the camera, the lunar
 * object is revealed and norletra turns back and is hidden. After a final turn the whole splash
 * object is deactivated.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {
	public GameObject norletra;
	public GameObject lunar;
	
	public float twiceTime=0.75f;
	
	public float seeNorletra=1.5f;
	public float seeLunar=1.5f;

    void Awake() {
		lunar.renderer.enabled=false;
		norletra.renderer.enabled=true;
		// Sets the starting pose that Step0 turns from, 360 to 180 degrees on y.
		norletra.transform.localRotation=Quaternion.Euler(90, 360 ,0);
		Step0();
	}
	
	void Step0(){
		iTween.RotateTo (norletra, iTween.Hash ("y",180,"time",twiceTime,"delay",0.75f,"easetype", iTween.EaseType.easeInOutBack,"oncomplete","step0End","oncompletetarget",gameObject));
	}
	
	void step0End(){
		lunar.renderer.enabled=true;
		StartCoroutine (Step1());
	}

	IEnumerator Step1(){
		yield return new WaitForSeconds(seeNorletra);
		iTween.RotateTo (norletra, iTween.Hash ("y",0,"time",twiceTime,"easetype", iTween.EaseType.easeInOutBack,"oncomplete","step1End","oncompletetarget",gameObject));
	}
		
	void step1End(){
		norletra.renderer.enabled=false;
		StartCoroutine (Step2());
	}
	
	IEnumerator Step2(){
		yield return new WaitForSeconds(seeLunar);
		iTween.RotateTo (norletra, iTween.Hash ("y",180,"time",twiceTime,"easetype", iTween.EaseType.easeInOutBack,"oncomplete","step2End","oncompletetarget",gameObject));
	}

	void step2End(){
		// Deactivates this object and all of its children, which ends the splash.
		gameObject.SetActiveRecursively(false);
	}
}
