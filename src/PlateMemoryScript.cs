/*
 * One answer plate in the memory round. Setup looks up the plate and check sprite ids, sets the
 * plate state and number, and hides the check mark. Change later switches plate and check between
 * standby, right and wrong, and ChangeWithDelay does so after a wait. Show, Hide and Question
 * slide the plate horizontally relative to the GUI camera's left edge, staggered by plate number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlateMemoryScript : MonoBehaviour {
	public Camera guiCam;
	
	public bool show = false;
	public tk2dSprite plate;
	public tk2dSprite check;
	public tk2dTextMesh number;
	public tk2dSprite avatar;
	
	int _number;
	
	int[] plateIDs;
	int[] checkIDs;
	
	public ShopScript shop;
	
	static Dictionary<string, int> cd;
	static Dictionary<string, int> ce;
	
	float ShowTime = 0.75f;
	
	/// <summary>
	/// Must run before Change, which reads the id arrays filled here.
	/// </summary>
	public void Setup(string status, int num){
		
		plateIDs = new int[]{
			plate.GetSpriteIdByName("PlateStandby"),
			plate.GetSpriteIdByName("PlateRight"),
			plate.GetSpriteIdByName("PlateWrong")
		};
		
		checkIDs = new int[]{
			check.GetSpriteIdByName("QuestionRight"),
			check.GetSpriteIdByName("QuestionWrong")
		};
		
		switch(status){
		case "standby":
			plate.spriteId = plateIDs[0];
			break;
		case "right":
			plate.spriteId = plateIDs[1];
			break;
		case "wrong":
			plate.spriteId = plateIDs[2];
			break;
		default:
			plate.spriteId = plateIDs[0];
			break;
		}
		
		_number = num;
		number.text = num.ToString();
		number.Commit();
		
		check.renderer.enabled = false;
	}
	
	
	public void Change(string status){
		switch(status){
		case "standby":
			plate.spriteId = plateIDs[0];
			check.renderer.enabled = false;
			break;
		case "right":
			plate.spriteId = plateIDs[1];
			check.spriteId = checkIDs[0];
			check.renderer.enabled = true;
			break;
		case "wrong":
			plate.spriteId = plateIDs[2];
			check.spriteId = checkIDs[1];
			check.renderer.enabled = true;
			break;
		default:
			// Any other status resets the plate but leaves the check mark as it was.
			plate.spriteId = plateIDs[0];
			break;
		}
	}
	
	public IEnumerator ChangeWithDelay(string status, float delay){
		yield return new WaitForSeconds(delay);
		Change(status);
	}
	
	
	public void Show(){
		float t = 0.2f;
		Vector3 v = guiCam.ViewportToWorldPoint(Vector3.zero);
		// Delay grows with the plate number: plate 1 starts after 0.2 s and plate 3 after 0.6 s.
		iTween.MoveTo(gameObject, iTween.Hash("x", v.x , "time", ShowTime , "delay", _number * t, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void Hide(){
		int count = 3;
		float t = 0.2f;
		// Reverses the stagger: with count 3, plate 3 leaves after 0.2 s and plate 1 after 0.6 s.
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - 2, "time", ShowTime , "delay", (count+1) * t - _number * t, "easetype", iTween.EaseType.easeInBack));
		
	}
	
	public void Question(){
		Vector3 v = guiCam.ViewportToWorldPoint(Vector3.zero);
		iTween.MoveTo(gameObject, iTween.Hash("x", v.x + 0.1f, "time", ShowTime * 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
}
