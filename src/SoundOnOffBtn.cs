/*
 * A mute toggle. The saved SoundON preference, on by default, sets the starting state, and each
 * tap flips it, logs it, pauses or resumes the global AudioListener and saves the choice. On and
 * Off swap the sprite and shift the button by the same offset in opposite directions. Its own Show
 * and Hide do nothing; a SideScreenObject brings it in six seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class SoundOnOffBtn : Button {

	SideScreenObject buttonMoveMent;
	
	override public void Awake()
	{
		base.Awake();
		// The show x sits 3.5 units right of the world x at the camera's bottom-right viewport
		// corner.
		Vector3 camPos = Camera.main.ViewportToWorldPoint(new Vector3(1,0,2.465f));
		this.showPosition = new Vector3(3.5f + camPos.x,-5,0);
		this.hidePosition = new Vector3(14,-5,0);
		
		if(PlayerPrefs.GetInt("SoundON",1) == 1){
			isOn = true;
		}else{
			isOn = false;	
		}

		if(!isOn){Off();}
	}

	void Start()
	{
		buttonMoveMent = gameObject.GetComponent<SideScreenObject>();
		StartCoroutine(delay(6));
	}
	
	IEnumerator delay(float time){
		yield return new WaitForSeconds(time);
		buttonMoveMent.Show();
		
	}
	
	override public void Show(){
	}
	
	override public void Hide(){
	}

	public bool isOn = true;

	override public void OnFingerTap(){
		isOn = !isOn;
		if(isOn){
			PlaytomicManager.P1_6_1_ClickMuteOn();
			On();
			PlayerPrefs.SetInt("SoundON",1);
		}
		else{
			PlaytomicManager.P1_6_2_ClickMuteOff();
			// The click is played before Off pauses and silences the listener.
			SoundEffectManager.SoundOneShot(SFX_click.name);
			Off();
			PlayerPrefs.SetInt("SoundON",0);
		}
	}
	
	public void On()
	{
		AudioListener.pause = false;
		AudioListener.volume = 1;
		GameObject.Find ("SoundBackGroundManager").GetComponent<SoundBackGroundManager>().FadeVolumeBGMMainAfterMute();
		sprite.spriteId = spriteID;
		this.transform.localPosition -= new Vector3(0.132427f,0,0);
	}
	
	public void Off(){
		AudioListener.pause = true;
		AudioListener.volume = 0;
		sprite.spriteId = spriteID-1;
		this.transform.localPosition += new Vector3(0.132427f,0,0);
	}
}
