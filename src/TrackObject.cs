/*
 * Loads the saved cash into Core.System.cash on Start, using 5 if none is saved. UpdateCash
 * redraws it through a static text reference.
 */
using UnityEngine;

public class TrackObject : MonoBehaviour {
	public tk2dTextMesh text;
	public static tk2dTextMesh _text;
	
	void Start () {
		_text = text;
		Core.System.cash = PlayerPrefs.GetInt("Cash",5);
		PlaytomicManager.P4_5_HaveGold(Core.System.cash);
		UpdateCash();
	}
	
	public static void UpdateCash()
	{
		
		_text.text = "" + Core.System.cash;
		_text.Commit();
	}
}
