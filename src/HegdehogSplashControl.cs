/*
 * Plays each splash sound after its matching delay in delayAnimation, which needs at least as many
 * entries as sfx. When the third clip plays it also shows the banner.
 */
using UnityEngine;
using System.Collections;

public class HegdehogSplashControl : MonoBehaviour {
	
	public AudioClip[] sfx;
	public float[] delayAnimation;
	
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < sfx.Length; i ++)
			StartCoroutine(playSFXWithDelay(this.delayAnimation[i], i));
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator playSFXWithDelay(float delay, int clipIndex){
		yield return new WaitForSeconds(delay);
		
		audio.PlayOneShot(sfx[clipIndex]);
		
		if(clipIndex == 2 ) LunarAdmob.ShowBanner();
	}
	
}
