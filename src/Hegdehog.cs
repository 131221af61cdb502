/*
 * Controls one Hegdehog figure. Start spawns a number plate as its child and assigns animation
 * layers. ToIdle, ToWin and ToLose set the state before starting the matching presentation, and
 * the idle loop cross-fades to Idle only while the state is still Idle. Covered hides the plate,
 * shrinks the figure and moves it to a given position.
 */
using UnityEngine;
using System.Collections;

public enum HegdehogState { Idle, Win, Lose }
public class Hegdehog : MonoBehaviour {

	int _question = -1;
	public int Question{
		get{
			return _question;	
		}
		set{
			_question = value;
			// The plate shows the index one-based, so Question 0 displays 1. Setting it needs the
			// plate that Start creates.
			plate.SetNumber(_question + 1);
		}
	}
	
	public Color defaultColor;
	Color bodyColor;
	Color faceColor;
	public Color BodyColor{
		get{
			return bodyColor;	
		}
		set{
			bodyColor = value;	
		}
	}
	public Color FaceColor{
		get{
			return faceColor;	
		}
		set{
			faceColor = value;	
		}
	}
	
	public GameObject platePrefab;
	public GameObject body;
	public GameObject face;
	
	public HegdehogState state = HegdehogState.Idle;
	
	public Animation anim;
	
	[System.NonSerialized]
	public NumberPlateScript plate;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.A)){
			Debug.Log("Play Animation Win");
			anim.Play("Win");
		}
	}
	
	void Start(){
		GameObject plateObj = Instantiate(platePrefab) as GameObject;
		plate = plateObj.GetComponent<NumberPlateScript>();
		plate.transform.parent = this.transform;
		plate.Setup();
		
		anim.CrossFade("Idle");
		// Idle is on layer 1 and every action, win and lose clip is on layer 2, so those clips
		// take precedence over Idle while they play.
		anim["Idle"].layer = 1;
		anim["Action1"].layer = 2;
		anim["Lose"].layer = 2;
		anim["Lose2"].layer = 2;
		anim["Lose3"].layer = 2;
		anim["Lose4"].layer = 2;
		anim["Win"].layer = 2;
	}
	
	public void Covered(Vector3 pos,float delay,float time){
		plate.Hide();
		// The shrink to 0.03 uses a bounce ease and the move uses an exponential ease. Both share
		// the same delay and time, so they finish together.
		iTween.ScaleTo(gameObject,iTween.Hash("delay",delay,"time",time,"scale",Vector3.one*0.03f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(gameObject,iTween.Hash(
			"position",pos,
			"time",time,
			"delay",delay,
			"easetype",iTween.EaseType.easeInOutExpo
			));
	}
	
	
	public void ToIdle(){
		state = HegdehogState.Idle;
		StopCoroutine("Idle");
		StartCoroutine("Idle");
	}
	
	/// <summary>
	/// Restarts itself after each idle length, so it loops forever; ToIdle stops the loop before it
	/// starts a new one.
	/// </summary>
	IEnumerator Idle(){
		if(state == HegdehogState.Idle){
			anim.CrossFade("Idle");
		}
		
		// Waits one Idle clip length between cross-fades; the loop continues even after the state
		// changes, but then it plays nothing.
		yield return new WaitForSeconds(animation["Idle"].length);
		
		StartCoroutine("Idle");
	}
	
	public void ToWin(){
		state = HegdehogState.Win;
		Win();
	}
	
	void Win(){
		iTween.ScaleTo(gameObject,iTween.Hash("delay",1f,"time",1.5f,"scale",Vector3.one*0.05f,"easetype",iTween.EaseType.easeOutBounce));
		// Win and Lose both grow the figure to 0.05 after one second and turn it 180 degrees about
		// the y axis.
		transform.rotation = Quaternion.Euler(0,180,0);
		anim.CrossFade("Win");
	}
	
	public void ToLose(){
		state = HegdehogState.Lose;
		Lose();
	}
	
	void Lose(){
		plate.Hide();
		iTween.ScaleTo(gameObject,iTween.Hash("delay",1f,"time",1.5f,"scale",Vector3.one*0.05f,"easetype",iTween.EaseType.easeOutBounce));
		transform.rotation = Quaternion.Euler(0,180,0);
		
		// The integer Random.Range excludes its upper bound, so rand is 0 to 3 and each of the
		// four lose clips has an equal chance.
		int rand = Random.Range(0,4);
		if(rand == 0){
			anim.CrossFade("Lose");
		}else if(rand == 1){
			anim.CrossFade("Lose2");
		}else if(rand == 2){
			anim.CrossFade("Lose3");
		}else if(rand == 3){
			anim.CrossFade("Lose4");
		}
	}
}
