/*
 * A glass overlay that plays a smash sound and listens for taps. A tap with the required count,
 * one or two chosen at start, clears it 75% of the time. It clears itself after four seconds
 * anyway. Remove acts only once, unhooks the tap handler and scatters the shard rigidbodies before
 * destroying the object.
 */
using UnityEngine;
using System.Collections;

public class GlassScript : MonoBehaviour {
	
	public Rigidbody[] rigid;
	public float force = 30f;
	public float torque = 30f;
	bool removed;
	public AudioClip SFXsmash;
	public AudioClip SFXclean;
	int count = 1;
	
	void Start(){
		count = 1 + Random.Range(0, 2);
		FingerGestures.OnFingerTap += Tap;	
		SoundEffectManager.SoundOneShot(SFXsmash.name);
		StartCoroutine(CheckDelayRemove());
	}
	
	IEnumerator CheckDelayRemove(){
		yield return new WaitForSeconds(4f);
		Remove();
	}
	void Tap(int fingerIndex, Vector2 fingerPos, int tapCount){
		if(tapCount == count && Random.Range(0,100) < 75){
			Remove();
		}
		SoundEffectManager.SoundOneShot(SFXclean.name);
	}
	
	public void Visible(bool vis){
		foreach(Rigidbody rig in rigid){
			rig.renderer.enabled = vis;
		}
	}
	
	public void Remove(){
		if(removed) return;
		removed = true;
		FingerGestures.OnFingerTap -= Tap;
		
		SoundEffectManager.SoundOneShot(SFXclean.name);
		
		foreach(Rigidbody rig in rigid){
			rig.useGravity= true;
			rig.AddExplosionForce(Random.Range(force*0.8f, force*1.2f), transform.position, 5f);
			rig.AddTorque(Random.insideUnitSphere * torque);
		}
		
		Destroy(gameObject, 1f);
	}
}
