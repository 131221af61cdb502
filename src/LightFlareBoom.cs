/*
 * Play bursts count flare prefabs around this object with random sizes and pushes them outward
 * with an explosion force. They are destroyed in a stagger: the first after 2 seconds, each next
 * one 0.2 seconds later.
 */
using UnityEngine;

public class LightFlareBoom : MonoBehaviour {
	
	public GameObject LightFlarePref;
	public int count = 12;
	public float force = 1000f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Play(){
		
		for(int i = 0; i < count; i ++){
			GameObject go = Instantiate(LightFlarePref, transform.position + 
				(Random.insideUnitSphere * 0.5f), Quaternion.identity) as GameObject;
			go.transform.localScale = Vector3.one * Random.Range(0.6f, 1f);
			go.rigidbody.AddExplosionForce(force, transform.position, 3f);
			
			Destroy(go, 2f + i *0.2f);
		}
		
	
	}
}
