/*
 * At start, puts the equipped pet's texture on the shared material of rend.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour {
	
	public ShopScript shop;
	public Renderer rend;
	
	void Start(){
		rend.sharedMaterial.SetTexture("_MainTex", shop.buyPet[ shop.PetEquiping ].texture);
	}
}
