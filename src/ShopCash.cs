using UnityEngine;

/// <summary>
/// The cash shop panel ("Shop Cash"): asks the store for its table of packs and to buy the one
/// chosen. A purchase that is not paid changes nothing.
/// </summary>
public class ShopCash : MonoBehaviour {
	
	public void LoadTableBuy(){
		AppStore.RequestProducts();
	}
	
	public void BuyButtonDown(int choice){
		AppStore.Purchase(choice);
	}
}
