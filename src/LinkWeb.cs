using UnityEngine;

/// <summary>
/// Opens the store review page for the app ID as soon as it starts.
/// </summary>
public class LinkWeb : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		string ID = "YOUR_APP_ID";
		Application.OpenURL("https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id="+ ID +"&type=Purple+Software");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
