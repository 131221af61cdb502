/*
 * Animates a menu in and out with iTween in local space. Show optionally snaps to a start position
 * and scale, then runs whichever show tweens are enabled. Hide runs the enabled hide tweens and
 * waits for the longest time plus delay before optionally snapping to an end position and scale.
 * Each Movement entry supplies target, easing, time and delay.
 */
using UnityEngine;
using System.Collections;

public class MenuMovement : MonoBehaviour {
	
	public bool useStartPos = false;
	public bool useStartScale = false;
	public bool useEndPos = false;
	public bool useEndScale = false;
	
	[HideInInspector] public Vector3 PosBeforeMoveShow = Vector3.zero;
	[HideInInspector] public Vector3 ScaleBeforeShow = Vector3.zero;
	[HideInInspector] public Vector3 PosEndHide = Vector3.zero;
	[HideInInspector] public Vector3 ScaleEndHide = Vector3.zero;
	
	public Movement ScaleHide ;
	public Movement ScaleShow;
	public Movement MoveHide;
	public Movement MoveShow;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Show(){
		
		if(useStartPos) transform.localPosition = PosBeforeMoveShow;
		if(useStartScale) transform.localScale = ScaleBeforeShow;
		
		if(MoveShow.use) FuncMoveShow();
		if(ScaleShow.use) FuncScaleShow();
	}

	/// <summary>
	/// Showing sets the scale at once; hiding schedules a zero-length scale to zero after one
	/// second.
	/// </summary>
	void SetScale(bool isShow){
		if(isShow){
			gameObject.transform.localScale = ScaleShow.to;	
		}else{
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0, "delay", 1f));
		}
	}
	
	public void Hide(){
		// A move hide of 0.5 s after a 0.2 s delay and a scale hide of 0.3 s make the end snap
		// wait 0.7 s; with neither enabled, max stays 0.
		float max = 0;
		if(MoveHide.use ){
			FuncMoveHide(); max = Mathf.Max(max, MoveHide.time + MoveHide.delay);
		}
		if(ScaleHide.use) {
			FuncScaleHide(); max = Mathf.Max(max, ScaleHide.time + ScaleHide.delay);
		}
		
		StartCoroutine(EndHide(max));
	}
	
	protected IEnumerator EndHide(float time){
		yield return new WaitForSeconds(time);
		if(useEndPos) transform.localPosition = PosEndHide;
		if(useEndScale) transform.localScale = ScaleEndHide;
	}
	
	void FuncMoveShow(){
		iTween.MoveTo( gameObject, iTween.Hash("position", MoveShow.to, "time", MoveShow.time, "delay", MoveShow.delay, 
			"easetype", MoveShow.ease, "islocal", true) );
	}
	
	void FuncMoveHide(){
		iTween.MoveTo( gameObject, iTween.Hash("position", MoveHide.to, "time", MoveHide.time, "delay", MoveHide.delay, 
			"easetype", MoveHide.ease, "islocal", true) );
	}
	
	void FuncScaleShow(){
		iTween.ScaleTo( gameObject, iTween.Hash("scale", ScaleShow.to, "time", ScaleShow.time, "delay", ScaleShow.delay, 
			"easetype", ScaleShow.ease, "islocal", true));
	}
	
	void FuncScaleHide(){
		iTween.ScaleTo( gameObject, iTween.Hash("scale", ScaleHide.to, "time", ScaleHide.time, "delay", ScaleHide.delay, 
			"easetype", ScaleHide.ease, "islocal", true));
	}
}
