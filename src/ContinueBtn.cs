using UnityEngine;

/// <summary>
/// Lets the Lose panel's continue button work only while the player has cash to pay for it.
/// Must come after the ButtonSend on its object: ButtonSend's own Show turns input back on, and
/// this Show then applies the cash check again.
/// </summary>
[RequireComponent(typeof(ButtonSend))]
public class ContinueBtn : MonoBehaviour {
	
	public void CheckHaveCash(int cash){
		ButtonSend button = GetComponent<ButtonSend>();
		if(cash > 0){
			button.Able();
		}else{
			button.Disable();
		}
	}
	
	void Show(){
		CheckHaveCash(Core.System.cash);
	}
}
