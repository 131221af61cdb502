/*
 * Runs the shop screen: a menu with pet-texture, cup-texture and help-item pages plus a cash page,
 * switched by sending "Show" and "Hide" messages to scene objects looked up by name in `lists`.
 * Start builds the name lookups from the inspector arrays, subscribes to FingerGestures drag and
 * tap events, instantiates one slot per pet and cup entry from the `oneslot` template, and applies
 * the saved equipped textures. Dragging on a collider named "Dragable" spins the preview models;
 * dragging elsewhere on the right moves scrollValue, which OnGUI turns into viewPos and DragMove
 * applies to the open list. Purchases go through Paid, which subtracts points or cash, floats a
 * price label and writes the balance to PlayerPrefs. `page` is the shared state that Back,
 * DragMove and CashShop branch on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopScript : MonoBehaviour {
	public GameObject[] items = null;
	/// <summary>
	/// Keyed by each item's GameObject name, so Start throws on two items with the same name, and
	/// every SendHelper call and model lookup throws KeyNotFoundException for a name not in
	/// `items`.
	/// </summary>
	public Dictionary<string,GameObject> lists = null;
	
	public GameObject[] TextureShopitems = null;
	/// <summary>
	/// Objects that ShowTextureItem shows and hides together with the pet slot list.
	/// </summary>
	private Dictionary<string,GameObject> TSlists = null;
	
	public GameObject[] CupShopItem = null;
	private Dictionary<string,GameObject> CSlists = null;
		
	/// <summary>
	/// Set only when a drag begins on the "Dragable" collider; while set, DragMove spins the
	/// models.
	/// </summary>
	protected bool draging = false;
	/// <summary>
	/// Set only when a drag begins off that collider and right of 40% of the screen width; while
	/// set, DragMove changes scrollValue. DragEnd clears both flags.
	/// </summary>
	protected bool dragingItem = false;
	public float modelRotateForce = 10.0f;
	
	public Camera cam = null;
	protected Transform cupTran = null;
	public GameObject pet = null;
	public GameObject cup = null;
	public GameObject help = null;
	public Renderer[] rendPets = null;
	public Renderer[] rendCups = null;
	public tk2dTextMesh point = null;
	public tk2dTextMesh cash = null;
	public bool inGame = false;
	public GameObject petAnim = null;
	public CupEffect cupEffect = null;
	
	private float timeStartSee = 0.0f;
	
	public ShopPage page = ShopPage.ShopMenu;
	public Transform headerPos = null;
	
    private bool canClickBack = true;
	public tk2dSprite oneslot = null;
	/// <summary>
	/// Sprite ids for the unselected and selected button states, filled in Start from the slot
	/// template's sprite collection.
	/// </summary>
	public static int[] idSelect = null;
	/// <summary>
	/// SetItemSlot indexes this with (int)slot.Status, so entries 0, 1 and 2 serve status values 0,
	/// 1 and 2.
	/// </summary>
	public static int[] idItemSlots = null;
	public ItemSlot[] buyTexture = null;
	public ItemSlot[] buyCupTexture = null;
	
	public Dictionary<string,ItemSlot> buyPet = null;
	public Dictionary<string,ItemSlot> buyCup = null;
	
	public Transform storeTexture = null;
	public Transform storeCup = null;
	protected Vector3 startTexturePos = Vector3.zero;
	public float viewPos = 0.0f;
	
	
	public Transform ItemStartPos = null;
	
	public string PetEquiping = string.Empty;
	public string CupEquiping = string.Empty;
	
	#region Help shop data
	/// <summary>
	/// Row i is the kind named in helpLine, column d the tier: helpData gives the count bought and
	/// helpPrice the point cost, so helpData[0,2] buys 10 for helpPrice[0,2] = 2500.
	/// </summary>
	private int[,]		helpData	= {{1, 3, 10}, {1, 3, 10}, {1, 3, 10}};
	private int[,]		helpPrice	= {{300, 800, 2500}, {300, 800, 2500}, {400, 1000, 3000}};
	
	private string[]	helpLine	= {"cup killer", "2nd chance", "call help"};
	#endregion
	
	/// <summary>
	/// Slots visible at once; OnGUI lets the list scroll only as far as the slots beyond this
	/// number.
	/// </summary>
	public int viewableItem = 3;
	public float storeViewForce = -0.01f;
	public float ItemGap = 0.3f;
	
	public Dictionary<string,ItemSlotScript> PetItem = new Dictionary<string, ItemSlotScript>();
	public Dictionary<string,ItemSlotScript> CupItem = new Dictionary<string, ItemSlotScript>();
	/// <summary>
	/// Slot count of the open list, set when a pet or cup page opens and read by OnGUI.
	/// </summary>
	public int itemCount = 1;
	
	//paid point
	public Transform startPaidPrizePosCash = null;
	public Transform startPaidPrizePos = null;
	public GameObject PaidPrize;
	public float paideUp = 0.5f;
	
	//Scroll
	public float scrollValue = 0.0f;
	public Transform scrollUp = null;
	public Transform scrollDown = null;
	public GUISkin skin = null;
	public Rect scrollRect = new Rect(0,0,30,100);
	public float scrollSize = 0.1f;
	bool UpdateScrollBar = false;
	
	/// <summary>
	/// Page to return to when the cash page closes.
	/// </summary>
	ShopPage tempCashPage = ShopPage.ShopMenu;
	
	public GameObject backOnCashShop = null;
	/// <summary>
	/// Kept so OnDestroy can unsubscribe the same delegate that Start subscribed.
	/// </summary>
	FingerGestures.TapHandler tapModels;
	
	/// <summary>
	/// Writes the two pet ownership flags in the same "Pet"+name key format that SaveBuy uses.
	/// </summary>
	void FreePetTexture(){PlayerPrefs.SetInt("PetSparky",1);PlayerPrefs.SetInt("PetKnight",1);}
	// Use this for initialization
	void Start () {
		FreePetTexture();
		lists = new Dictionary<string, GameObject>();
		foreach(GameObject o in items){
			lists.Add(o.name,o);
		}
		TSlists = new Dictionary<string, GameObject>();
		foreach(GameObject o in TextureShopitems){
			TSlists.Add(o.name,o);
		}
		CSlists = new Dictionary<string, GameObject>();
		foreach(GameObject o in CupShopItem){
			CSlists.Add(o.name,o);
		}
		buyPet = new Dictionary<string, ItemSlot>();
		foreach (ItemSlot item in buyTexture)
		{
			buyPet.Add(item.Name, item);
		}
		buyCup = new Dictionary<string, ItemSlot>();
		foreach (ItemSlot item in buyCupTexture)
		{
			buyCup.Add(item.Name, item);
		}
		
		FingerGestures.OnDragBegin += DragBegan;
		FingerGestures.OnDragMove += DragMove;
		FingerGestures.OnDragEnd += DragEnd;
		
		// register a tap event
		FingerGestures.OnTap += tapModels = (Vector2 fingerPos, int tapCount) => 
		{
			// Any tap turns both models back to a fixed facing over 0.75 s, whatever page is open
			// and wherever the tap lands.
			iTween.RotateTo(lists["Model Pet"],iTween.Hash("y",180,"time",0.75f));
			iTween.RotateTo(lists["Model Cup"],iTween.Hash("rotation",new Vector3(-21,0,0),"time",0.75f));
		};
		
		// Cached so DragMove can spin the cup around its own up axis.
		cupTran = lists["Model Cup"].transform;
		
		//Get item slot ID
		idItemSlots = new int[3];
		// Filled before GenTextureItem and GenCupItem, because SetItemSlot reads it for each new
		// slot.
		idItemSlots[0] = oneslot.GetSpriteIdByName("unBuy");
		idItemSlots[1] = oneslot.GetSpriteIdByName("No-Equip");
		idItemSlots[2] = oneslot.GetSpriteIdByName("Equip");
		
		idSelect = new int[2];
		idSelect[0] = oneslot.GetSpriteIdByName("Un Select Button");
		idSelect[1] = oneslot.GetSpriteIdByName("Select Button");
		
		// Captured before the shift below. Opening a shop page and DragMove place both lists
		// relative to this value; until then the lists wait off screen.
		startTexturePos = storeTexture.localPosition;
		
		storeTexture.position = storeTexture.position + (Vector3.right * 4);
		storeCup.position = storeCup.position + (Vector3.right * 4);
		
		GenTextureItem();
		GenCupItem();
		
		// Runs after the slots exist, so the Broadcast inside also reaches the new children of the
		// store transforms.
		ShowTextureItem(false);
		ShowCupItem(false);
		
		lists["Model Pet"].transform.localScale = Vector3.zero;
		lists["Model Cup"].transform.localScale = Vector3.zero;
		
		// Gives scrollRect a value from the scroll markers before the first OnGUI pass.
		CheckScreen();
		
		SetTextureToGame();
		
		point.text = Core.System.point.ToString();
		point.Commit();
		
		cash.text = Core.System.cash.ToString();
		cash.Commit();
		
		petAnim.animation.CrossFade("shop");
	}
	
	void OnDestroy()
	{
		// The static gesture events would otherwise keep calling this shop after the scene is gone.
		FingerGestures.OnDragBegin -= DragBegan;
		FingerGestures.OnDragMove -= DragMove;
		FingerGestures.OnDragEnd -= DragEnd;
		FingerGestures.OnTap -= tapModels;
	}
	
	void SetTextureToGame()
	{
		#region Pet Textures
		// If PetEquiping is not a key of buyPet, or anything else throws, the equipped pet falls
		// back to "Sparky" and that choice is saved before the textures are applied again.
		try {
			foreach(Renderer r in rendPets){
				r.material.mainTexture = buyPet[PetEquiping].texture;
			}
		} catch (System.Exception ex) {
			Debug.Log("Need Fix " + ex.Message);
			PetEquiping = "Sparky";
			SaveEquip();
			foreach(Renderer r in rendPets){
				r.material.mainTexture = buyPet[PetEquiping].texture;
			}
		}
		#endregion
		#region Cup Textures
		try {
			foreach(Renderer r in rendCups){
				r.material.mainTexture = buyCup[CupEquiping].texture;
			}
		} catch (System.Exception ex) {
			Debug.Log("Need Fix " + ex.Message);
			CupEquiping = "Star";
			SaveEquip();
			foreach(Renderer r in rendCups){
				r.material.mainTexture = buyCup[CupEquiping].texture;
			}
		}
		// The cup effect follows CupEquiping whether or not the fallback above was taken.
		cupEffect.Change(CupEquiping);
		#endregion
	}
	
	/// <summary>
	/// Notes the open time for the analytics report in Back, resets the scroll to the top and turns
	/// the scrollbar on for PetItem.Count slots, moves the pet button to the header after 0.5 s and
	/// hides the other buttons.
	/// </summary>
	void ClickPetShop()
	{
		PlaytomicManager.P7_1_ClickPetCostumes();
		
		timeStartSee = Time.timeSinceLevelLoad;
		
		page = ShopPage.PetShop;
		
		//update scroll bar
		viewPos = 0;
		scrollValue = 0;
		UpdateScrollBar = true;
		itemCount = PetItem.Count;
		
		//hide model cup!!!!!!!!!!!!!!!!!
		SendHelper("Model Pet","Show");
		SendHelper("Model Cup","Hide");
		
		cupEffect.ShopOff();
		
		iTween.MoveTo(lists["Button Pet"],iTween.Hash("position",headerPos.position,"time",0.5f,"delay",0.5f));
		lists["Button Pet"].GetComponent<ButtonSend>().Hide();
		
		SendHelper("Button Cup","Hide");
		SendHelper("Button Help","Hide");
		SendHelper("Button Buy Gold","Hide");
		
		ShowTextureItem(true);
		// Brings the list from its off-screen start to the captured base position; at scroll 0
		// OnGUI gives viewPos = -0.01.
		storeTexture.localPosition = startTexturePos;
		
		StartCoroutine(SoundEffectManager.SoundWithDelay("cupshuffle",true,0.5f));
		Debug.Log("ShowPetShop");
	}
	
	/// <summary>
	/// Same steps as ClickPetShop, with the cup model, the cup effect turned on and the cup list.
	/// </summary>
	void ClickCupShop()
	{
		PlaytomicManager.P7_2_ClickCupTextures();
		
		timeStartSee = Time.timeSinceLevelLoad;
		
		page = ShopPage.CupShop;
		
		//update scroll bar
		UpdateScrollBar = true;
		viewPos = 0;
		scrollValue = 0;
		itemCount = CupItem.Count;
		
		//hide model pet
		SendHelper("Model Pet","Hide");
		SendHelper("Model Cup","Show");
		
		cupEffect.ShopOn();
		
		iTween.MoveTo(lists["Button Cup"],iTween.Hash("position",headerPos.position,"time",0.5f,"delay",0.5f));
		lists["Button Cup"].GetComponent<ButtonSend>().Hide();
		
		SendHelper("Button Pet","Hide");
		SendHelper("Button Help","Hide");
		SendHelper("Button Buy Gold","Hide");
		StartCoroutine(SoundEffectManager.SoundWithDelay("cupshuffle",true,0.5f));
		ShowCupItem(true);
		// Uses the base captured from storeTexture, so both lists sit at the same place.
		storeCup.localPosition = startTexturePos;
	}
	
	/// <summary>
	/// The help page has no scroll list; it hides BG and shows the help object instead.
	/// </summary>
	void ClickHelpShop()
	{
		PlaytomicManager.P7_3_ClickHelpItems();
		
		timeStartSee = Time.timeSinceLevelLoad;
		
		page = ShopPage.HelpShop;
		
		SendHelper("Model Pet","Hide");
		SendHelper("Model Cup","Hide");
		
		cupEffect.ShopOff();
		
		iTween.MoveTo(lists["Button Help"],iTween.Hash("position",headerPos.position,"time",0.5f,"delay",0.5f));
		lists["Button Help"].GetComponent<ButtonSend>().Hide();
		
		SendHelper("Button Pet","Hide");
		SendHelper("Button Cup","Hide");
		SendHelper("Button Buy Gold","Hide");
		
		SendHelper("BG","Hide");
		
		help.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
		StartCoroutine(SoundEffectManager.SoundWithDelay("cupshuffle",true,0.5f));
	}
	
	/// <summary>
	/// Re-enables Back 0.5 s after an accepted call, so quick repeated presses are ignored.
	/// </summary>
	IEnumerator CanClickBackTimer()
	{
        yield return new WaitForSeconds(0.5f);
        canClickBack = true;
    }
	
	/// <summary>
	/// Moves one level up from the current page. On a pet or cup page it reapplies the saved
	/// equipped texture to the preview model, hides the list, clears selection by broadcasting
	/// "Selecting" with an empty name, turns the scrollbar off after 0.6 s and reports time spent.
	/// From the menu it leaves the shop; from the cash page it returns to tempCashPage.
	/// </summary>
	void Back()
	{
        if (canClickBack)
        {
			if(page == ShopPage.CupShop)
			{
				page = ShopPage.ShopMenu;
				
				//hide model cup!!!!!!!!!!!!!!!!!
				SendHelper("Model Pet","Show");
				SendHelper("Model Cup","Hide");
				
				cupEffect.ShopOff();
				
				SendHelper("Button Pet","Show");
				SendHelper("Button Cup","Show");
				SendHelper("Button Help","Show");
				SendHelper("Button Buy Gold","Show");
				EquipCup(CupEquiping);
				ShowCupItem(false);
				storeCup.BroadcastMessage("Selecting",string.Empty,SendMessageOptions.DontRequireReceiver);
				
				StartCoroutine(DelayUpdate(0.6f,false));
				PlaytomicManager.P7_5_2_TimeToSeeCupTextures(Time.timeSinceLevelLoad - timeStartSee);
			}
			else if(page == ShopPage.PetShop)
			{
				page = ShopPage.ShopMenu;
				
				//hide model cup!!!!!!!!!!!!!!!!!
				SendHelper("Model Pet","Show");
				SendHelper("Model Cup","Hide");
				
				cupEffect.ShopOff();
				
				SendHelper("Button Pet","Show");
				SendHelper("Button Cup","Show");
				SendHelper("Button Help","Show");
				SendHelper("Button Buy Gold","Show");
				EquipPet(PetEquiping);
				ShowTextureItem(false);
				storeTexture.BroadcastMessage("Selecting",string.Empty,SendMessageOptions.DontRequireReceiver);
				StartCoroutine(DelayUpdate(0.6f,false));
				PlaytomicManager.P7_5_1_TimeToSeePetCostumes(Time.timeSinceLevelLoad - timeStartSee);
			}
			else if(page == ShopPage.HelpShop)
			{
				page = ShopPage.ShopMenu;
				
				//hide model cup!!!!!!!!!!!!!!!!!
				SendHelper("Model Pet","Show");
				SendHelper("Model Cup","Hide");
				
				cupEffect.ShopOff();
				
				SendHelper("Button Pet","Show");
				SendHelper("Button Cup","Show");
				SendHelper("Button Help","Show");
				SendHelper("BG","Show");
				SendHelper("Button Buy Gold","Show");
				help.SendMessage("Hide",SendMessageOptions.DontRequireReceiver);
			}
			else if(page == ShopPage.ShopMenu)
			{
				Hide();
				// For each hedgehog whose Question is 0, applies the equipped pet texture and sets
				// the first plate's avatar to the sprite "a" + PetEquiping, so "Sparky" selects
				// "aSparky".
				for (int i = 0; i < Core.System.hegdehogs.Count; i++) {
					Hegdehog h = Core.System.hegdehogs[i];
					if(h.Question == 0)
					{
						h.GetComponentInChildren<Renderer>().material.mainTexture = buyPet[PetEquiping].texture;
						Core.System.memScript.plates[0].avatar.spriteId = Core.System.memScript.plates[0].avatar.GetSpriteIdByName("a" + PetEquiping);
					}
				}
				// Outside Memory mode, reapplies the equipped textures to rendPets and rendCups.
				if(Core.System.mode != GameMode.Memory)
				{
					//Set pet again for change trick pet!!!!!!!!!!!!!!
					SetTextureToGame();
				}
				
				// Returning to a game restores the gameplay GUI and clears the flag; otherwise the
				// main menu opens.
				if(inGame)
				{
					Core.GUI.Show("Next");
					Core.GUI.Show("GamePlay");
					inGame = false;
				}
				else
				{
					Core.GUI.Show("MainMenu");
				}
			}
			else if(page == ShopPage.CashShop)
			{
				// page is restored before CashShop(false), so that call turns the scrollbar back
				// on when the restored page is the pet or cup page.
				page = tempCashPage;
				CashShop(false);
			}
            // Runs after every branch, including a page that none of the branches match.
            canClickBack = false;
            StartCoroutine(CanClickBackTimer());
		}
	}
	
	/// <summary>
	/// Throws KeyNotFoundException for a name not in lists; a receiver without the method is
	/// ignored.
	/// </summary>
	void SendHelper(string go,string send)
	{
		lists[go].SendMessage(send,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Refreshes both balance labels and returns to the menu page with its buttons shown and the
	/// cup preview hidden.
	/// </summary>
	public void Show()
	{
		GameObject.Find("SoundEffectManager").SendMessage("PlaySoundHello");
		
		point.text = Core.System.point.ToString();
		point.Commit();
		
		cash.text = Core.System.cash.ToString();
		cash.Commit();
		
		page = ShopPage.ShopMenu;
		
		SendHelper("BG","Show");
		SendHelper("Point","Show");
		
		SendHelper("Model Pet","Show");
		SendHelper("Model Cup","Hide");
		
		cupEffect.ShopOff();
		
		SendHelper("Button Pet","Show");
		SendHelper("Button Cup","Show");
		SendHelper("Button Help","Show");
		
		SendHelper("BackButton","Show");
		
		SendHelper("Button Buy Gold","Show");
	}
	
	/// <summary>
	/// OtherPage matches none of Back's branches, and DragMove moves neither list while it is set.
	/// </summary>
	public void Hide()
	{
		page = ShopPage.OtherPage;
		
		SendHelper("BG","Hide");
		SendHelper("Point","Hide");
		
		SendHelper("Model Pet","Hide");
		SendHelper("Model Cup","Hide");
		
		cupEffect.ShopOff();
		
		SendHelper("Button Pet","Hide");
		SendHelper("Button Cup","Hide");
		SendHelper("Button Help","Hide");
		
		SendHelper("BackButton","Hide");
		
		SendHelper("Button Buy Gold","Hide");
	}
	#region Buy Help in shop
	/// <summary>
	/// index is tier*10 + kind. For example, 23 gives i = 2 (call help) and d = 1, so the buyer
	/// gets 3 for 1000 points. The analytics event fires only once the points are enough.
	/// </summary>
	void BuyHelp(int index)
	{
		// index 23 gives i = 23 % 10 - 1 = 2 and d = 23 / 10 - 1 = 1; a digit outside 1 to 3 gives
		// an index outside the tables and throws.
		int i = index % 10 - 1;
		int d = index / 10 - 1;		
		int count = helpData[i,d];
		Debug.Log("Buy Help " + helpLine[i] + " " + count);
		// Too few points returns before analytics, payment or the item counter change.
		if(Core.System.point < helpPrice[i,d])
			return;
		
		if(index == 11)
			PlaytomicManager.P7_3_1_1_BuyCupKillers1();
		else if(index == 12)
			PlaytomicManager.P7_3_2_1_Buy2ndChance1();
		else if(index == 13)
			PlaytomicManager.P7_3_3_1_BuyMegaphone1();
		else if(index == 21)
			PlaytomicManager.P7_3_1_2_BuyCupKillers3();
		else if(index == 22)
			PlaytomicManager.P7_3_2_2_Buy2ndChance3();
		else if(index == 23)
			PlaytomicManager.P7_3_3_2_BuyMegaphone3();
		else if(index == 31)
			PlaytomicManager.P7_3_1_3_BuyCupKillers10();
		else if(index == 32)
			PlaytomicManager.P7_3_2_3_Buy2ndChance10();
		else if(index == 33)
			PlaytomicManager.P7_3_3_3_BuyMegaphone10();
		
		// Paid subtracts the price and floats the label; then the count goes to the counter for
		// kind i and is saved.
		Paid(helpPrice[i,d].ToString(),true);
		switch (i)
		{
		case 0:
			Core.Data.itemDest += helpData[i,d];
			break;
		case 1:
			Core.Data.itemTwice += helpData[i,d];
			break;
		case 2:
			Core.Data.itemAsk += helpData[i,d];
			break; 
		}
		Core.Data.SaveItem();
	}
	#endregion
	#region Drag to rotate and scroll
	/// <summary>
	/// Raycasts from cam through the touch point; only a collider named "Dragable" starts model
	/// rotation.
	/// </summary>
	void DragBegan(Vector2 fingerPos, Vector2 startPos)
	{
		Ray ray = cam.ScreenPointToRay (fingerPos);
		RaycastHit hit;
	
		if (Physics.Raycast(ray, out hit))
		{
			if(hit.collider.name == "Dragable")
			{
				draging = true;
			}
		}
		// Integer arithmetic: with a 1024-pixel-wide screen the threshold is 1024 * 40 / 100 =
		// 409.
		if(!draging && fingerPos.x > (Screen.width * 40 / 100))
		{
			dragingItem = true;
		}
	}
	
	void DragMove(Vector2 fingerPos, Vector2 delta)
	{
		if(draging)
		{
			// Horizontal finger movement spins the pet around the world Y axis and the cup around
			// its cached up axis, both scaled by modelRotateForce.
			lists["Model Pet"].rigidbody.AddTorque(0,delta.x * modelRotateForce, 0);
			lists["Model Cup"].rigidbody.AddTorque(cupTran.up * delta.x * modelRotateForce);
		}
		if(dragingItem)
		{
			// storeViewForce is -0.01 by default, so a finger moving up by 10 pixels lowers
			// scrollValue by 0.1.
			scrollValue += (delta.y * storeViewForce);
		}
		
		// Applies viewPos from the last OnGUI pass; the lists move only here, so they stay put
		// until a drag event arrives, even if the scrollbar changed.
		if(page == ShopPage.PetShop)
		{
			storeTexture.localPosition = startTexturePos + new Vector3(0,viewPos,0);
		}
		if(page == ShopPage.CupShop)
		{
			storeCup.localPosition = startTexturePos + new Vector3(0,viewPos,0);
		}
	}
	
	void DragEnd(Vector2 fingerPos)
	{
		draging = false;
		dragingItem = false;
	}
	#endregion
	#region Gen Item
	/// <summary>
	/// Reads the saved pet name (default "Sparky") before building slots, because SetItemSlot
	/// passes it to each slot's Load.
	/// </summary>
	void GenTextureItem()
	{
		PetEquiping = PlayerPrefs.GetString("PetEquip","Sparky");
		
		for(int i = 0; i < buyTexture.Length; i++)
		{
			GameObject o = Instantiate(oneslot.gameObject) as GameObject;
			o.transform.parent = storeTexture;
			// Slots stack upward at ItemGap spacing: with 0.3, slot 2 sits 0.6 above ItemStartPos.
			o.transform.localPosition = ItemStartPos.localPosition + new Vector3(0,ItemGap * i,0);
			SetItemSlot(buyTexture[i],o,"Pet");
			PetItem.Add(buyTexture[i].Name, o.GetComponent<ItemSlotScript> ());
		}
	}
	
	void GenCupItem()
	{
		CupEquiping = PlayerPrefs.GetString("CupEquip","Star");
		// The cup effect learns the saved cup before the cup slots are built.
		cupEffect.usingCup = CupEquiping;
		
		for(int i = 0; i < buyCupTexture.Length; i++)
		{
			GameObject o = Instantiate(oneslot.gameObject) as GameObject;
			o.transform.parent = storeCup;
			o.transform.localPosition = ItemStartPos.localPosition + new Vector3(0,ItemGap * i,0);
			SetItemSlot(buyCupTexture[i],o,"Cup");
			CupItem.Add(buyCupTexture[i].Name, o.GetComponent<ItemSlotScript> ());
		}
	}
	#endregion
	/// <summary>
	/// Sends to each TSlists object and broadcasts to every slot under storeTexture.
	/// </summary>
	void ShowTextureItem(bool show)
	{
		foreach(KeyValuePair<string,GameObject> p in TSlists){
			p.Value.SendMessage(show?"Show":"Hide",SendMessageOptions.DontRequireReceiver);
		}
		storeTexture.BroadcastMessage(show?"Show":"Hide",SendMessageOptions.DontRequireReceiver);
	}
	void ShowCupItem(bool show)
	{
		foreach(KeyValuePair<string,GameObject> p in CSlists){
			p.Value.SendMessage(show?"Show":"Hide",SendMessageOptions.DontRequireReceiver);
		}
		storeCup.BroadcastMessage(show?"Show":"Hide",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Copies one ItemSlot entry into a new slot object: sprite from its status, name, price and
	/// whether the point or gold icon shows. It then renames the object "&lt;Name&gt; Item", links
	/// it back to this shop and loads it with the type and the equipped name of that type.
	/// </summary>
	void SetItemSlot(ItemSlot slot, GameObject o, string type)
	{
		ItemSlotScript item = o.GetComponent<ItemSlotScript>();
		
		// Status is not serialized, so its value here does not come from the inspector data.
		item.Sprite.spriteId = idItemSlots[(int)slot.Status];
		
		item.Name.text = slot.Name;
		item.Name.Commit();
		
		item.Prize.text = slot.Prize.ToString();
		item.Prize.Commit();
		
		item.usePoint = slot.usePoint;
		if(slot.usePoint)
		{
			item.Unit.renderer.enabled = true;
			item.UnitGold.renderer.enabled = false;
		}
		else
		{
			item.Unit.renderer.enabled = false;
			item.UnitGold.renderer.enabled = true;
		}
		
		o.name = item.Name.text + " Item";
		item.Shop = this;
		
		item.Load(type,type == "Pet" ? PetEquiping : CupEquiping);
	}
	#region Paid
	/// <summary>
	/// Spawns a "-price" label at the points or cash anchor, floats it up by paideUp over 1 s and
	/// destroys it in endpaid. Paid itself does not check the balance; BuyHelp and BuyGold check it
	/// first.
	/// </summary>
	public void Paid(string prize, bool usePoint)
	{
		if(usePoint)
		{
			GameObject o = Instantiate(PaidPrize,startPaidPrizePos.position,Quaternion.identity) as GameObject;
			tk2dTextMesh c = o.GetComponent<tk2dTextMesh>();
			c.text = "-" + prize;
			c.Commit();
			iTween.MoveAdd (o,iTween.Hash("y",paideUp
				,"time",1
				,"easetype",iTween.EaseType.easeOutSine
				,"oncomplete","endpaid"
				,"oncompletetarget",this.gameObject
				,"oncompleteparams",o));
			
			// int.Parse throws FormatException on a non-numeric price, after the label has been
			// spawned.
			Core.System.point -= int.Parse(prize);
			point.text = Core.System.point.ToString();
			point.Commit();
			PlayerPrefs.SetInt ("Point",Core.System.point);
			Core.GUI.UpdatePoint();
		}
		else
		{
			GameObject o = Instantiate(PaidPrize,startPaidPrizePosCash.position,Quaternion.identity) as GameObject;
			tk2dTextMesh c = o.GetComponent<tk2dTextMesh>();
			c.text = "-" + prize;
			c.Commit();
			iTween.MoveAdd (o,iTween.Hash("y",paideUp
				,"time",1
				,"easetype",iTween.EaseType.easeOutSine
				,"oncomplete","endpaid"
				,"oncompletetarget",this.gameObject
				,"oncompleteparams",o));
			
			Core.System.cash -= int.Parse(prize);
			cash.text = Core.System.cash.ToString();
			cash.Commit();
			PlayerPrefs.SetInt ("Cash",Core.System.cash);
			Core.GUI.UpdateCash();
		}
	}
	
	void endpaid(GameObject go)
	{
		Destroy(go);
	}
	
	/// <summary>
	/// Trades 1000 points for 1 cash, with a green "+1" label at the cash anchor; below 1000 points
	/// nothing happens.
	/// </summary>
	void BuyGold()
	{
		if(Core.System.point >= 1000)
		{
			Paid("1000",true);
			string gold = "1";
			GameObject o = Instantiate(PaidPrize,startPaidPrizePosCash.position,Quaternion.identity) as GameObject;
			tk2dTextMesh c = o.GetComponent<tk2dTextMesh>();
			c.color = Color.green;
			c.text = "+" + gold;
			c.Commit();
			iTween.MoveAdd (o,iTween.Hash("y",paideUp
				,"time",1
				,"easetype",iTween.EaseType.easeOutSine
				,"oncomplete","endpaid"
				,"oncompletetarget",this.gameObject
				,"oncompleteparams",o));
			
			Core.System.cash += int.Parse(gold);
			cash.text = Core.System.cash.ToString();
			cash.Commit();
			PlayerPrefs.SetInt ("Cash",Core.System.cash);
			Core.GUI.UpdateCash();
		}
	}
	#endregion
	#region Equip Save
	/// <summary>
	/// Sets the texture on the shared material, so every renderer using that material changes;
	/// throws KeyNotFoundException for a name not in buyPet.
	/// </summary>
	public void EquipPet(string _name)
	{
		pet.renderer.sharedMaterial.SetTexture("_MainTex",buyPet[_name].texture);
		PlaytomicManager.P7_1_1_UsePets(_name);
	}
	
	public void EquipCup(string _name)
	{
		cup.renderer.sharedMaterial.SetTexture("_MainTex",buyCup[_name].texture);
		PlaytomicManager.P7_2_1_UseCup(_name);
		cupEffect.Change(_name);
	}
	
	/// <summary>
	/// Saves both balances and one flag per slot under "Pet"+name or "Cup"+name, such as
	/// "PetKnight".
	/// </summary>
	public void SaveBuy()
	{
		PlayerPrefs.SetInt("Point",Core.System.point);
        PlayerPrefs.SetInt("Cash", Core.System.cash);
		
		foreach(KeyValuePair<string, ItemSlotScript> p in PetItem){
			// Writes 0 when the status is UnBuy and 1 otherwise.
			PlayerPrefs.SetInt("Pet"+p.Key,p.Value.status == ItemStatus.UnBuy?0:1);
		}
		
		foreach(KeyValuePair<string, ItemSlotScript> p in CupItem){
			PlayerPrefs.SetInt("Cup"+p.Key,p.Value.status == ItemStatus.UnBuy?0:1);
		}
	}
	
	public void SaveEquip()
	{
		PlayerPrefs.SetString("PetEquip",PetEquiping);
		PlayerPrefs.SetString("CupEquip",CupEquiping);
	}
	#endregion
	#region Scroll and Screen
	/// <summary>
	/// Back uses this to turn the scrollbar off 0.6 s after leaving a list page.
	/// </summary>
	IEnumerator DelayUpdate(float time,bool to)
	{
		yield return new WaitForSeconds(time);
		UpdateScrollBar = to;
	}
	
	/// <summary>
	/// With 5 slots, countAll = 6 and the thumb is 1/6 of the bar. With ItemGap 0.3 and
	/// viewableItem 3, maxView = -0.01 - 0.3 * (6 - 3) = -0.91, so scrollValue 0.5 gives viewPos =
	/// -0.01 + 0.5 * -0.9 = -0.46.
	/// </summary>
	void OnGUI()
	{
		if(!UpdateScrollBar)
			return;
		GUI.skin = skin;
		
		int countAll = itemCount + 1;
		scrollSize = 1.0f/countAll;
		
		scrollValue = GUI.VerticalScrollbar(scrollRect, scrollValue, scrollSize, 0.0f, 1.0f);
		
		float minView = -0.01f;
		float maxView = -0.01f + (-ItemGap * (countAll - viewableItem));
		viewPos = minView + (scrollValue * (maxView - minView));
		
		CheckScreen();
	}
	
	/// <summary>
	/// Recomputed on each OnGUI pass so the bar follows the scrollUp and scrollDown markers as they
	/// project onto the screen.
	/// </summary>
	void CheckScreen()
	{
		Vector3 p_up = cam.WorldToScreenPoint(scrollUp.position);
		Vector3 p_down = cam.WorldToScreenPoint(scrollDown.position);

		scrollRect = new Rect(p_up.x,p_down.y,p_down.x-p_up.x,p_up.y-p_down.y);
	}
	#endregion
	
	#region CashShop
	public void CashShop(bool show)
	{
		// Runs for both opening and closing the cash page.
		backOnCashShop.SetActiveRecursively(false);
		string send = show?"Show":"Hide";
		SendHelper("Shop Cash",send);
		
		// Only the pet and cup pages have a list to scroll.
		UpdateScrollBar = !show && (page == ShopPage.PetShop || page == ShopPage.CupShop);
		// The page is saved before being switched to CashShop, so Back can return to it.
		tempCashPage = page;
		page = show ? ShopPage.CashShop : page;
		if(show)
			GameObject.Find("Shop Cash").SendMessage ("LoadTableBuy");
	}
	
	public void OpenCashShop()
	{
		CashShop(true);
	}
	#endregion
}

	/// <summary>
	/// Entries are edited in the inspector; Name is the key for buyPet, buyCup, PetItem, CupItem
	/// and the PlayerPrefs flags.
	/// </summary>
	[System.Serializable]
	public class ItemSlot
	{
		public string Name;
		public bool usePoint;
		public int Prize;
		[System.NonSerialized]
		public ItemStatus Status;
		public Texture texture = null;
	}
