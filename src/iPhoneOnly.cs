using UnityEngine;

public class iPhoneOnly : MonoBehaviour {

	// Use this for initialization
	void Awake () {
			// Deactivates its object on load on every device.
			gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
