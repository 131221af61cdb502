/*
 * Shows a point value as text that rises by up over time seconds, then destroys itself a quarter
 * second after the rise ends.
 */
using UnityEngine;

public class CoinUp : MonoBehaviour {
	
	public tk2dTextMesh text;
	public float up = 1f;
	public float time = 1f;
	
	public void Play(int point){
		text.text = point.ToString();
		text.Commit();
		
		iTween.MoveBy(gameObject, iTween.Hash("y", up, "time", time, "easetype", iTween.EaseType.easeOutSine));
		Destroy(gameObject, time + 0.25f);
	}
}
