/*
 * A panel that slides horizontally between x -8, shown, and x -15, hidden, at height 4.6.
 */
using UnityEngine;

public class StageDisp : Button {
	override public void Awake()
	{
		this.showPosition = new Vector3(-8,4.6f,0);
		this.hidePosition = new Vector3(-15,4.6f,0);	
	}
	
	override public void Show(){
		MoveShow();
	}
	
	override public void Hide(){
		MoveHide();	
	}

}
