/*
 * Keeps up to maxCloud cloud prefabs drifting across the scene. Start staggers the first spawns.
 * Each GenCloud picks a random prefab, side, flip and size, then tweens the cloud horizontally to
 * the other side. The tween's completion callback EndCloud destroys that cloud and spawns a
 * replacement, with curCloud counting live clouds and capping spawning.
 */
using UnityEngine;
using System.Collections;

public class CloundControl : MonoBehaviour {
	
	public GameObject[] clouds;
	public Transform[] LeftRight;
	public int curCloud;
	public float tileSpeed = 1f;
	public float cloudSpeed = 5f;
	public int maxCloud = 3;
	
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < maxCloud; i ++){
			// With maxCloud 3 the first clouds appear after 1, 11 and 21 seconds.
			StartCoroutine(StartGen( 1 + (i*10) ));
		}
		
	}
	
	IEnumerator StartGen(float time){
		yield return new WaitForSeconds(time);
		GenCloud();
	}
	
	
	void GenCloud(){
		
		if(curCloud >= maxCloud) return;
		curCloud ++;
		 
		int c = Random.Range(0, clouds.Length);
		int st = Random.Range(0, 2);
		// With two transforms this picks the opposite end: st 0 gives 1 and st 1 gives 0.
		int en = (st + 1)%LeftRight.Length;
		int flip = Random.Range(0, 2);
		
		Vector3 delta = Random.insideUnitSphere*2f; delta.y = 0;	
		
		GameObject go = Instantiate(clouds[c], LeftRight[st].position+ delta, clouds[c].transform.rotation) as GameObject;
		if(flip == 1){
			Vector3 scale = go.transform.localScale;
			scale.x *= -1;
			go.transform.localScale = scale;
		}
		
		go.transform.localScale *= Random.Range(0.8f, 1.2f);
		
		float speed = cloudSpeed * Random.Range(0.75f, 1.25f);
		iTween.MoveTo(go, iTween.Hash("x", LeftRight[en].position.x , "speed", speed, 
			"easetype", iTween.EaseType.linear, "oncomplete", "EndCloud", "oncompletetarget", gameObject, "oncompleteparams", go));
	}
	
	void EndCloud(GameObject go){
		curCloud --;
		Destroy(go);
		GenCloud();
	}
}
