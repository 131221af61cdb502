/*
 * One shop slot for a pet or cup item. Load restores its bought or equipped status from
 * PlayerPrefs. A first tap selects the slot and calls the shop's EquipPet or EquipCup. A second
 * tap on the selected slot buys the item if it is unbought, or equips it if it is owned. Sibling
 * slots stay in step through broadcasts to the parent: Selecting deselects the others, and
 * Equiping turns the previous equipped slot back to NoEquip. Touching a trigger named Out slides
 * the slot aside and deactivates it.
 */
using UnityEngine;

public class ItemSlotScript : MonoBehaviour {
	public tk2dSprite bg;
	public tk2dSprite Sprite;
	public tk2dTextMesh Name, Prize;
	public tk2dSprite Unit;
	public tk2dSprite UnitGold;
	public bool Active;
	public ItemStatus status;
	
	public ShopScript Shop;
	
	float InX, OutX;
	
	public bool usePoint = false;
	
	public float time = 0.25f, outRange = 2f;
	void Start()
	{
		InX = transform.localPosition.x;
		// The hidden x is one unit past outRange to the right. For example, InX 0 with outRange 2
		// gives OutX 3.
		OutX = InX + outRange + 1;
		
		
	}
	
	public void Load(string type, string equip)
	{
		// The key is the type followed by the slot's name text. A missing key reads as 0, which
		// means unbought.
		int unlock = PlayerPrefs.GetInt(type+Name.text, 0);
		if(equip == Name.text)
		{
			ChangeStatus(ItemStatus.Equip);
			if(type == "Pet"){
				
				Shop.EquipPet(Name.text);
			}else{
				
				Shop.EquipCup(Name.text);
			}
		}
		else if(unlock == 0)
		{
			ChangeStatus(ItemStatus.UnBuy);
		}
		else if(unlock == 1)
		{
			ChangeStatus(ItemStatus.NoEquip);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.name != "Out") return;
		Hide();
	}
	void OnTriggerStay(Collider other)
	{
		if(other.collider.name != "Out") return;
		Hide();
	}
	void OnTriggerExit(Collider other)
	{
		if(other.collider.name != "Out") return;
		Show();
	}
	
	void Show()
	{
		Active = true;
		iTween.MoveTo(gameObject, iTween.Hash(
			"x",InX,
			"islocal",true,
			"time",time
			));
	}
	
	void Hide()
	{
		// Starts the slide only on the first contact, so repeated OnTriggerStay calls do not
		// restart the tween.
		if(Active == true)
			iTween.MoveTo(gameObject, iTween.Hash(
						  "x",OutX,
						  "islocal",true,
						  "time",time
			));
		Active = false;
	}
	
	void OnFingerUp()
	{
		if(!Active) return;
		// idSelect[1] is the selected background, so a tap on a slot that is already selected runs
		// Action.
		if(bg.spriteId == ShopScript.idSelect[1])
		{
			Action();
		}
		else
		{
			bg.spriteId = ShopScript.idSelect[1];
			if(Shop.page == ShopPage.PetShop)
				Shop.EquipPet(Name.text);
			else if(Shop.page == ShopPage.CupShop)
				Shop.EquipCup(Name.text);
			transform.parent.BroadcastMessage("Selecting",Name.text,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnFingerTap()
	{
		
	}
	
	void Selecting(string _name)
	{
		if(Name.text == _name) return;
		bg.spriteId = ShopScript.idSelect[0];
	}
	
	void Equiping(string _name)
	{
		if(Name.text == _name) return;
		// A slot showing idItemSlots[0], the sprite ChangeStatus gives status value 0, keeps its
		// status.
		if(Sprite.spriteId == ShopScript.idItemSlots[0]) return;
		ChangeStatus(ItemStatus.NoEquip);
	}
	
	void Action()
	{
		if(!Active) return;
		if(status == ItemStatus.UnBuy)
		{
			if(usePoint)
			{
				// While the item is unbought, Prize holds its numeric price. If the point or cash
				// balance is below it, the tap does nothing.
				if(Core.System.point < int.Parse(Prize.text)) return;
			}
			else
			{
				if(Core.System.cash < int.Parse(Prize.text)) return;
			}
			StartCoroutine(SoundEffectManager.SoundWithDelay("Buy",false,0));
			Shop.Paid(Prize.text,usePoint);
			ChangeStatus(ItemStatus.NoEquip);
			Shop.SaveBuy();
			if(Shop.page == ShopPage.PetShop)
				PlaytomicManager.P7_1_2_BuyPets(Name.text);
			else
				PlaytomicManager.P7_2_2_BuyCup(Name.text);
		}
		else if(status == ItemStatus.NoEquip)
		{
			StartCoroutine(SoundEffectManager.SoundWithDelay("click",true,0));
			ChangeStatus(ItemStatus.Equip);
			transform.parent.BroadcastMessage("Equiping",Name.text,SendMessageOptions.DontRequireReceiver);
			if(Shop.page == ShopPage.PetShop){
				Shop.PetEquiping = Name.text;
			}
			else if(Shop.page == ShopPage.CupShop)
				Shop.CupEquiping = Name.text;
			Shop.SaveEquip();
		}
	}
	
	public void ChangeStatus(ItemStatus to)
	{
		status = to;
		// The status value indexes the slot sprite table. Once the item is owned, the price
		// becomes Sold and both currency icons are hidden.
		Sprite.spriteId = ShopScript.idItemSlots[(int)status];
		if(status == ItemStatus.Equip || status == ItemStatus.NoEquip)
		{
			Prize.text = "Sold";
			Prize.Commit();
			Unit.renderer.enabled = false;
			UnitGold.renderer.enabled = false;
			
		}
	}
	
	
}
