using UnityEngine;

/// <summary>
/// The help item panel shown while the player picks cups. Its item buttons send UseItem with
/// their index: 0 cup killer, 1 second chance, 2 call help (the shop's order).
/// </summary>
public class HelpItemScript : MonoBehaviour {
	public tk2dTextMesh destCount;
	public tk2dTextMesh twiceCount;
	public tk2dTextMesh askCount;
	
	public void MemoryMode(){
		UpdateCount();
	}
	
	public void OtherMode(){
		UpdateCount();
	}
	
	void UpdateCount(){
		SetCount(destCount, Core.Data.itemDest);
		SetCount(twiceCount, Core.Data.itemTwice);
		SetCount(askCount, Core.Data.itemAsk);
	}
	
	void SetCount(tk2dTextMesh text, int count){
		text.text = count.ToString();
		text.Commit();
	}
	
	/// <summary>
	/// Spends one item of the kind and applies it. Nothing happens with none left, or outside
	/// the picking of a round.
	/// </summary>
	public void UseItem(int index){
		CupSystem system = Core.System;
		if(system.status != SwitchStatus.Select || system.answered >= system.answerAble) return;
		
		if(index == 0 && Core.Data.itemDest > 0){
			Core.Data.itemDest--;
			// The next cup clicked is destroyed instead of uncovered.
			system.destroyMode = true;
		}else if(index == 1 && Core.Data.itemTwice > 0){
			Core.Data.itemTwice--;
			// One wrong pick is forgiven.
			system.extraAnswer++;
		}else if(index == 2 && Core.Data.itemAsk > 0){
			Core.Data.itemAsk--;
			// The bird points at a cup that hides a ball.
			system.Ask();
		}else{
			return;
		}
		Core.Data.SaveItem();
		UpdateCount();
	}
}
