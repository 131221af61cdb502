/*
 * Before showing, tints itself with the same-index Hegdehog's body color if that cup is tagged
 * Cup; otherwise it becomes transparent.
 */
using UnityEngine;

public class QuestionBtn : UI {
	public int index;
	
	override public void Show(){
		UpdateColor();
		
		base.Show();
	}
	
	public void UpdateColor(){
		if(Core.System.cups[index].tag == "Cup"){
			renderer.material.color = Core.System.hegdehogs[index].BodyColor;
		}else{
			renderer.material.color = new Color(1,1,1,0);	
		}
		
	}
}
