using UnityEngine;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class HighDeviceiPhoneOnly : MonoBehaviour 
{
	// Use this for initialization

	void Awake(){
			
	}

	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
