using UnityEngine;
using System.Collections;

public class WinDisp : Button {
	public GameObject winLight;
	
	override public void Awake()
	{
		this.showDelay = 0.5f;
	}
	
	override public void Show(){
		base.Show();
		RotateLight();
		StartCoroutine(CountDown());
	}
	
	/// <summary>
	/// Waits for the panel to come in, then starts moving the won score into the points.
	/// </summary>
	IEnumerator CountDown(){
		yield return new WaitForSeconds(0.5f);
		Core.System.StartCoroutine(Core.System.ScoreTransfer());
	}
	
	/// <summary>
	/// Each 90 degree turn takes 2 seconds and calls itself on completion, so the light keeps
	/// spinning at 45 degrees per second.
	/// </summary>
	void RotateLight(){
		iTween.RotateTo(winLight,iTween.Hash(
			"rotation", winLight.transform.rotation.eulerAngles + new Vector3(0, 0, 90),
			"time", 2.0f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "RotateLight" ,
			"oncompletetarget", gameObject ));
		
	}
}
