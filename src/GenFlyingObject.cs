/*
 * Spawns flying balls and routes taps to them. Each Gen places a random prefab inside the leftDown
 * to rightUp box. It builds a three-point path through a point in the LD2 to RU2 box, ending near
 * the camera, and hands that path to the spawned FlyingScript. The tap handler raycasts from the
 * camera and sends ShotDown to any collider it hits on layer within 10 units.
 */
using UnityEngine;
using System.Collections;

public class GenFlyingObject : MonoBehaviour {
	
	/// <summary>
	/// Reused by every Gen and drawn by OnDrawGizmos.
	/// </summary>
	Vector3[] path = new Vector3[3];
	
	public Camera cam;
	public GameObject[] prefrabs;
	public Transform leftDown;
	public Transform rightUp;
	public Transform LD2;
	public Transform RU2;
	public float speed;
	public LayerMask layer;
	
	public AudioClip SFX_smash_glass;
	public AudioClip SFX_clean_glass;
	FingerGestures.FingerTapHandler tap;
	
	// Use this for initialization
	void Start () {
		FingerGestures.OnFingerTap += tap = ( fingerIndex,  fingerPos,  tapCount) => {
			Ray ray = cam.ScreenPointToRay(fingerPos);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 10, layer)){
				PlaytomicManager.P3_3_ClickBall();
				hit.collider.SendMessage("ShotDown", SendMessageOptions.DontRequireReceiver);
			}
		};
		
		SoundEffectManager.AddClip(SFX_smash_glass);
		SoundEffectManager.AddClip(SFX_clean_glass);
	}
	
	void OnDestroy(){
		// The static tap event would otherwise keep calling the handler after the scene is gone.
		FingerGestures.OnFingerTap -= tap;
	}
	
	public IEnumerator GenWithDelay(float time){
		yield return new WaitForSeconds(time);
		Gen();
	}
	
	public void Gen(){
		
		StartCoroutine(SoundEffectManager.SoundWithDelay("ballplaying", false));
		
		Vector3 start = new Vector3(  Random.Range(leftDown.position.x, rightUp.position.x ), 
			Random.Range(leftDown.position.y, rightUp.position.y), transform.position.z);
		
		GameObject go = Instantiate(prefrabs[Random.Range(0, prefrabs.Length)], start, Quaternion.identity) as GameObject;
		
		path[0] = start;
		path[1] = new Vector3( Random.Range( LD2.position.x, RU2.position.x ), 
			Random.Range(LD2.position.y, RU2.position.y), LD2.position.z);
		
		// The end point lies 0.15 units in front of the camera, pushed a further 0.2 along world
		// z.
		path[2] = getRandomViewport(0.15f ) + Vector3.forward*0.2f;
		
		go.GetComponent<FlyingScript>().MoveTo(path);
		
	}
	
	Vector3 getRandomViewport(float z){
		// insideUnitSphere gives -1..1 per axis, so adding one and halving maps it into the 0..1
		// viewport range.
		Vector3 target = (Random.insideUnitSphere + Vector3.one) / 2;
		target.z = z;	
		target = cam.ViewportToWorldPoint(target);
		return target;
	}
	
	void OnDrawGizmos() {
		iTween.DrawPathGizmos( path );
	}
}
