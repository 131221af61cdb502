/*
 * Plays the first three AudioSources on this object once each: source 0 after 15 seconds, sources
 * 1 and 2 after their own random delays.
 */
using UnityEngine;
using System.Collections;

public class SoundAmbientManager : MonoBehaviour {
	AudioSource[] ado;
	// Use this for initialization
	void Start () {
		ado = GetComponents<AudioSource>();
		StartCoroutine(playAmbientWithDelay(15,0));
		RandomAmbient(1);
		RandomAmbient(2);
	}
	
	void RandomAmbient(int clipIndex)
	{
		// Random.Range with integers excludes the maximum, so the delay is a whole number from 5
		// to 29 seconds.
		StartCoroutine(playAmbientWithDelay(UnityEngine.Random.Range(5,30),clipIndex));
	}
	
	IEnumerator playAmbientWithDelay(float delay,int clipIndex){
        yield return new WaitForSeconds(delay);
        ado[clipIndex].Play();
    }
	
	void checkRandomPlay(float delay,int indexClip)
	{
		if(!ado[indexClip].isPlaying)
		{
			ado[indexClip].Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
