/*
 * Runs the gamble offer. GambleTime raises the global wait flag, shows the rope, fills three
 * stakes as percentages of the current points and fires the flare after a delay. Skipping hides
 * the rope and resumes play after 1.5 seconds. Playing opens the menu, whose Gamble choice deducts
 * the chosen stake, records it on Core.System and resumes the same way. usePoints carries the
 * stakes from SetGambleChoice to Gamble.
 */
using UnityEngine;
using System.Collections;

public class GambleScript : MonoBehaviour {
	
	public GameObject gambleMenu;
	public GameObject gambleRope;
	public tk2dTextMesh[] texts;
	public tk2dTextMesh[] points;
	public tk2dSprite unitOnButton2;
	
	int gambleCash = 0;
	public LightFlareBoom FlareScript;
	public float delayFlare = 1f;
	
	public int pointPerCash = 1000;
	
	int unitPoint;
	int unitCash;
	
	public bool isPlayGamble =false;
	
	// Use this for initialization
	void Start () {
		
		// Replaces any inspector value, so stakes always convert to coins at 500 points each.
		pointPerCash = 500;
		
		unitPoint = unitOnButton2.GetSpriteIdByName("point");
		unitCash = unitOnButton2.GetSpriteIdByName("gold_coin");
		
	}
	
	public void GambleTime(){
		Core.System.waitForGamble = true;
		SendHelp(gambleRope, "Show");
		SetGambleChoice();
		
		StartCoroutine(LightFlareDelay(delayFlare));
	}
	
	IEnumerator LightFlareDelay(float delay){
		yield return new WaitForSeconds(delay);
		FlareScript.Play();
	}
	
	void SetGambleChoice(){
		int[] A = new int[]{5, 8, 12, 15};	
		int[] B = new int[]{25, 28, 34, 36};
		int[] C = new int[]{60, 63, 72, 100};
		
		
		int _A = Random.Range(0, A.Length);
		int _B = Random.Range(0, B.Length);
		int _C = Random.Range(0, C.Length);
		
		// Integer arithmetic: with 2000 points and 8 picked from A, the first stake is 8 * 2000 /
		// 100 = 160.
		usePoints[0] = A[_A] * Core.System.point / 100 ;
		usePoints[1] = B[_B] * Core.System.point / 100;
		usePoints[2] = C[_C] * Core.System.point / 100;
		
		// The third stake counts whole coins: 72% of 2000 is 1440, giving 2 coins; a stake under
		// 500 gives 0 and shows the point icon instead.
		gambleCash = usePoints[2] / pointPerCash;
		unitOnButton2.spriteId = (gambleCash > 0) ? unitCash : unitPoint;
		
		for(int i = 0; i < points.Length; i ++){
			// Each button label shows twice its stake.
			points[i].text = (usePoints[i] * 2) + "";
			points[i].Commit();
		}
		
		if(gambleCash > 0){
			// The third stake is rounded down to whole coins, so 1440 becomes 1000, and its label
			// then shows the coin count instead of doubled points.
			usePoints[2] = gambleCash * pointPerCash;
			points[2].text = gambleCash + "";
			points[2].Commit();
		}
		
		for(int i = 0; i < texts.Length; i ++){
			texts[i].text = usePoints[i] + "";
			texts[i].Commit();
		}
		
	}
	
	void SkipGamble(){
		SendHelp(gambleRope, "Hide");
		StartCoroutine( ContinuePlay() );
		
		GameObject.Find("SoundBackGroundManager").GetComponent<SoundBackGroundManager>().FadeVolumeBGMGambleDown();
	}
	
	void PlayGamble(){
		SendHelp(gambleRope, "Hide");
		SendHelp(gambleMenu, "Show");
		
		isPlayGamble = true;
	}
	
	IEnumerator ContinuePlay(){
		yield return new WaitForSeconds(1.5f);
		Core.System.waitForGamble = false;
		Core.System.CoverAll();
	}
	
	void Gamble(int opt){
		
		switch(opt){
		case 0:
			Core.System.point -= usePoints[0];
			Core.System.gamblePoint = usePoints[0];
			break;
		case 1:
			Core.System.point -= usePoints[1];
			Core.System.gamblePoint = usePoints[1];
			break;
		case 2:
			Core.System.point -= usePoints[2];
			Core.System.gamblePoint = usePoints[2];
			Core.System.gambleCash = gambleCash;
			break;
		}
		
		Core.GUI.UpdatePoint();
	
		gambleMenu.SendMessage("Hide", SendMessageOptions.DontRequireReceiver );
		
		StartCoroutine( ContinuePlay() );
		
		
	}
	
	int[] usePoints = new int[3];
	
	void SendHelp(GameObject to, string mes){
		to.SendMessage(mes, SendMessageOptions.DontRequireReceiver);
	}
}
