/*
 * Slides its object between an on-screen anchor and an off-screen position with iTween. Start
 * turns the viewport point `side` (0 to 1 on each axis), taken at the object's depth, into the
 * world anchor `left`. Show tweens to left + offset with an overshoot ease; Hide tweens to left +
 * offset + outSide with an ease that pulls back first.
 */
using UnityEngine;
using System.Collections;

public class SideScreenObject : MonoBehaviour {

	public Camera cam = null;
	public Vector2 side;
	public Vector3 offset;
	public Vector3 left = Vector3.zero;
	public Vector3 outSide;
	public float showTime;
	public float hideTime;
	public float showDelay = 0.0f;
	public float hideDelay = 0.0f;
	
	// Use this for initialization
	void Start () {
		// Keeps the object's own depth so the anchor lies in its plane.
		Vector3 p = cam.WorldToViewportPoint(transform.position);
		left = cam.ViewportToWorldPoint(new Vector3(side.x,side.y,p.z));
	}
	
	public void Show()
	{
		Hashtable t = new Hashtable();
		t.Add("position",left+offset);
		t.Add("time",showTime);
		if(showTime > 0)
			t.Add("delay",showDelay);
		t.Add("easetype",iTween.EaseType.easeOutBack);
		iTween.MoveTo(this.gameObject,t);
	}
	
	public void Hide()
	{
		Hashtable t = new Hashtable();
		t.Add("position",left+offset+outSide);
		t.Add("time",hideTime);
		if(hideTime > 0)
			t.Add("delay",hideDelay);
		t.Add("easetype",iTween.EaseType.easeInBack);
		iTween.MoveTo(this.gameObject,t);
		Debug.Log(name + " : Hide");
	}
}
