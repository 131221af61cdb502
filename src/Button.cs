using UnityEngine;

/// <summary>
/// Base of the sliding buttons. Show and Hide move the button between showPosition and
/// hidePosition in local space; the finger handlers do nothing until a subclass overrides them.
/// </summary>
public class Button : MonoBehaviour {
	public Vector3 showPosition;
	public Vector3 hidePosition;
	public float showDelay = 0f;
	public float hideDelay = 0f;
	public float showTime = 0.5f;
	public float hideTime = 0.5f;
	public iTween.EaseType showElseType = iTween.EaseType.easeOutBack;
	public iTween.EaseType hideElseType = iTween.EaseType.easeInBack;
	
	public AudioClip SFX_click;
	
	protected tk2dSprite sprite;
	/// <summary>
	/// The sprite id the button starts with; pressed and muted sprites are found next to it.
	/// </summary>
	protected int spriteID;
	
	virtual public void Awake(){
		sprite = GetComponent<tk2dSprite>();
		if(sprite != null) spriteID = sprite.spriteId;
		if(SFX_click != null) SoundEffectManager.AddClip(SFX_click);
	}
	
	public void MoveShow(){
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", showPosition,
			"islocal", true,
			"delay", showDelay,
			"time", showTime,
			"easetype", showElseType
		));
	}
	
	public void MoveHide(){
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", hidePosition,
			"islocal", true,
			"delay", hideDelay,
			"time", hideTime,
			"easetype", hideElseType
		));
	}
	
	virtual public void Show(){
		MoveShow();
	}
	
	virtual public void Hide(){
		MoveHide();
	}
	
	virtual public void OnFingerDown(){
	}
	
	virtual public void OnFingerUp(){
	}
	
	virtual public void OnFingerTap(){
	}
}
