/*
 * A number label that Setup collapses to zero scale at a fixed local position. SetNumber fills it,
 * and Show and Hide pop it in and out over half a second.
 */
using UnityEngine;

public class NumberPlateScript : MonoBehaviour {
	public tk2dTextMesh number;
	
	public void Setup(){
		
		transform.localScale = Vector3.zero;
		transform.localPosition = new Vector3(0, 7, 4);
	}
	
	public void SetNumber(int i){
		number.text = i.ToString();
		number.Commit();
	}
	
	public void Show(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void Hide(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
	}
}
