/*
 * Prepares the memory plates: Setup numbers each plate from 1 in standby and gives it the shop,
 * then collects the key of every pet not in the UnBuy state. SetTexturePet dresses plate 0 and the
 * given renderer with the equipped pet, and any other index with a random bought pet.
 */
using UnityEngine;
using System.Collections.Generic;

public class MemoryScript : MonoBehaviour {
	
	public PlateMemoryScript[] plates;
	public ShopScript shop;
	
	public List<string> buyPets;
	
	// Use this for initialization
	void Start () {
		
		Setup();
		
	}
	
	public void Setup(){
		for(int i = 0 ; i < plates.Length; i ++){
			plates[i].shop = shop;
			plates[i].Setup("standby", i+1);
		}			
		
		CollectShopData();
	}
	
	void CollectShopData(){
		buyPets = new List<string>();
		foreach(KeyValuePair<string, ItemSlotScript> it in shop.PetItem){
			// Any status other than UnBuy counts as bought.
			if(it.Value.status != ItemStatus.UnBuy){
				buyPets.Add(it.Key);
			}
		}
	}
	
	public void SetTexturePet(int index, Renderer pet){
		
		if(index == 0){
			plates[index].avatar.spriteId = plates[index].avatar.GetSpriteIdByName("a"+ shop.PetEquiping);
			pet.material.mainTexture = shop.buyPet[shop.PetEquiping].texture;
		}else{
			string target = buyPets[ 
				UnityEngine.Random.Range(0, buyPets.Count)
			];
			plates[index].avatar.spriteId = plates[index].avatar.GetSpriteIdByName("a"+ target);
			pet.material.mainTexture = shop.buyPet[target].texture;
		}
	}
	
}
