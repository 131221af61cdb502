/*
 * A generic tap button. On release it restores its normal sprite, sends the configured message to
 * the target and plays its click sound. While inactive it ignores touches; Disable also greys the
 * sprite, but Hide only deactivates it.
 */
using UnityEngine;

public class ButtonSend : MonoBehaviour {
	public GameObject send;
	public string messege;
	public int index = -1;
	public bool Active = true;
	tk2dSprite sprite;
	
	int spriteID;
	public string ButtonDown;
	int spriteIDDown;

	public AudioClip clickSFX;
	
	void Start()
	{
		sprite = GetComponent<tk2dSprite>();
		spriteID = sprite.spriteId;
		// ButtonDown names the pressed sprite, which is looked up once by name in the same sprite
		// collection.
		spriteIDDown = sprite.GetSpriteIdByName(ButtonDown);
		if(clickSFX != null) SoundEffectManager.AddClip(clickSFX);
	}

	void OnFingerDown()
	{
		if(!Active) return;
		sprite.spriteId = spriteIDDown;
	}
	void OnFingerUp()
	{
		Debug.Log(gameObject.name);
		if(!Active) return;
		sprite.spriteId = spriteID;
		
		// Index -1 means the message is sent with no argument; any other index is passed as the
		// argument.
		if(index == -1)
			send.SendMessage(messege,SendMessageOptions.DontRequireReceiver);
		else
			send.SendMessage(messege,index,SendMessageOptions.DontRequireReceiver);
		if(clickSFX == null) return;
		SoundEffectManager.SoundOneShot(clickSFX.name);
	}
	
	public void Able()
	{
		Active = true;
		sprite.color = Color.white;
	}
	
	public void Disable()
	{
		Active = false;
		sprite.color = Color.gray;
	}
	
	public void Hide()
	{
		
		Active = false;
	}
	
	public void Show()
	{
		Active = true;
	}
	
	void ResetButton(){
		sprite.spriteId = spriteID;
	}
	
}
