/*
 * Flies a ball along the path given to MoveTo while spinning its model according to type. When the
 * path ends, CrashScreen spawns a randomly scaled glass object at the ball's position and drops
 * the ball. A tap can call ShotDown earlier to knock it out of flight. Either way the ball falls
 * under gravity and is destroyed after three seconds.
 */
using UnityEngine;
using System.Collections;

public class FlyingScript : MonoBehaviour {
	public GlassScript glass;
	public GameObject model;
	public float speed = 3f;
	public float force = 20f;
	public string type = "football";
	
	bool isCrashScreen;
	
	// Use this for initialization
	void Start () {
	}
	
	public void MoveTo(Vector3[] path){
		iTween.MoveTo(gameObject ,iTween.Hash("path", path, "movetopath", false, "orienttopath", true, 
			"looktime", 0.1f, "speed", speed, "easetype", iTween.EaseType.easeInSine,
			"oncomplete", "CrashScreen"));
		if(type == "football"){
			iTween.RotateBy(model, iTween.Hash("x", 360, "islocal", true, "time", 4, "easetype", iTween.EaseType.linear,
				"looptype", iTween.LoopType.loop));
		}else if(type == "ball"){
			iTween.RotateBy(model, iTween.Hash("amount", Random.insideUnitSphere*360, "time", 4, "easetype", iTween.EaseType.linear,
				"looptype", iTween.LoopType.loop));
		}
	}
	
	private IEnumerator playSoundWithdelay(float delay){
		yield return new WaitForSeconds(delay);
		Debug.Log("PlaySoundMoveBall");
		audio.Play();
	}
	
	private void CrashScreen(){
		
		PlaytomicManager.P3_4_BallHitScreen();
		
		GlassScript newGlass = Instantiate(glass, transform.position, Quaternion.Euler(0,180,0)) as GlassScript;
		newGlass.transform.localScale = Vector3.one * Random.Range(0.6f, 1f);
		isCrashScreen = true;
		ShotDown();
	}
	
	public void ShotDown(){
		
		// isCrashScreen is set only by CrashScreen, so this sound plays only when the ball is shot
		// down before reaching the screen.
		if(!isCrashScreen) audio.Play();
		
		// Stopping the path tween first lets the gravity and the added force and torque take over
		// the motion.
		iTween.Stop(gameObject);
		rigidbody.useGravity = true;
		rigidbody.AddForce(Vector3.up * this.force);
		rigidbody.AddTorque(Random.insideUnitSphere * 30000);
		Destroy(gameObject, 3f);
	}
}
