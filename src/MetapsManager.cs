/*
 * Start activates the object and its children. OnGUI draws a Free Golds button that reaches the
 * current activity through an Android Java class and calls its OpenWallMetaps method.
 */
using UnityEngine;

public class MetapsManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		if(GUI.Button(new Rect(5f, 5f, 80f, 60f), "Free Golds")){
			string pactivity = ".EVDAZAMetapsActivity";
			AndroidJavaClass unity = new AndroidJavaClass("com.norletra.games.crazycups" + pactivity);
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("OpenWallMetaps");
		}
	}
}
