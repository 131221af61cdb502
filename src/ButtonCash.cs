/*
 * A purchase button for one of four cash-shop choices. Pressing shows the pressed sprite, the id
 * just after the normal one. Releasing restores the sprite, sends BuyButtonDown with the choice to
 * the parent, and logs the tracking event for that choice.
 */
using UnityEngine;

public class ButtonCash : Button {
	
	public int choice = 0;
	
	override public void Awake()
	{
		base.Awake();
		this.showPosition = new Vector3(-4,10,0);
		this.hidePosition = new Vector3(-4,20,0);
	}
	
	void Start () {
		Show();
	}
	
	override public void OnFingerDown(){
		sprite.spriteId = spriteID + 1;
	}
	
	override public void OnFingerUp(){
		sprite.spriteId = spriteID;
		Debug.Log("Purchase Choice " + choice);
		// Only choices 0 to 3 log a tracking event; any other value is still sent to the parent.
		gameObject.transform.parent.SendMessage("BuyButtonDown",choice);
		if(choice == 0)
		{
			PlaytomicManager.P7_4_1_BuyCashShopChoice1();
		}
		else if(choice == 1)
		{
			PlaytomicManager.P7_4_2_BuyCashShopChoice2();
		}
		else if(choice == 2)
		{
			PlaytomicManager.P7_4_3_BuyCashShopChoice3();
		}
		else if(choice == 3)
		{
			PlaytomicManager.P7_4_4_BuyCashShopChoice4();
		}
	}
	
	public void Complete0()
	{
	}
	
	public void Complete1()
	{
	}
	
	public void Complete2()
	{
	}
	
	public void Complete3()
	{
	}
}
