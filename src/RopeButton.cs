/*
 * A Button variant that moves the separate ropeRoot object, not itself, to the inherited local
 * show or hide position with the inherited delay, time and ease.
 */
using UnityEngine;

public class RopeButton : Button {
	public GameObject ropeRoot;
	virtual public void Show(){
		RopeShow();
	}
	
	virtual public void Hide(){
		RopeHide();	
	}
	
	protected void RopeShow(){
		iTween.MoveTo(
			ropeRoot,
			iTween.Hash(
				"position",showPosition,
				"islocal",true,
				"delay",showDelay,
				"time",showTime,
				"easetype",showElseType
		));
	}
	
	protected void RopeHide(){
		iTween.MoveTo(
			ropeRoot,
			iTween.Hash(
				"position",hidePosition,
				"islocal",true,
				"delay",hideDelay,
				"time",hideTime,
				"easetype",hideElseType
		));
	}
}
