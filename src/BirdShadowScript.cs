/*
 * Fades the shadow in over 0.2 s when it enters the table collider, and out when it leaves.
 */
using UnityEngine;

public class BirdShadowScript : MonoBehaviour {
	public Collider table;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other == table)
		{
			iTween.FadeTo(gameObject, 1f, 0.2f);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other == table)
		{
			iTween.FadeTo(gameObject, 0f, 0.2f);
		}
	}
}
