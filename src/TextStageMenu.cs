/*
 * Shows the saved current or best level for its game mode. It reads PlayerPrefs keys level or
 * levelBest followed by the mode name, and shows 1 if no value is saved.
 */
using UnityEngine;

public class TextStageMenu : MonoBehaviour {
	public GameMode mode;
	tk2dTextMesh textMesh;
	public bool isBestStage = false;
	// Use this for initialization
	void Start () {
		textMesh = gameObject.GetComponent<tk2dTextMesh>();
	}

	
	public void SetStage()
	{
		if(isBestStage){
			textMesh.text = "Best " + PlayerPrefs.GetInt("levelBest" + mode.ToString() ,1);
			textMesh.Commit();
		}else{
			textMesh.text = "Level " + PlayerPrefs.GetInt("level" + mode.ToString() ,1);
			textMesh.Commit();	
		}

	}
}
