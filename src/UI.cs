using UnityEngine;

/// <summary>
/// Base of simple UI pieces that are shown and hidden by turning their renderer on and off.
/// </summary>
public class UI : MonoBehaviour {
	
	virtual public void Show(){
		renderer.enabled = true;
	}
	
	virtual public void Hide(){
		renderer.enabled = false;
	}
}
