/*
 * Animates one cup in a cup-and-ball game and manages the Hegdehog it covers. Cover drops cups one
 * after another by index, and when each drop finishes the ball is parented to its cup so it
 * follows later moves. Index 4 then tells Core.System that covering is done. Uncover, Correct,
 * Wrong and Destroy lift the cup, detach the ball and tint the cup by the result. Tags record
 * whether the cup is in play, unused or selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cup : MonoBehaviour
{
	/// <summary>
	/// Sets the stagger in Cover and marks the cup that reports completion.
	/// </summary>
	public int index;
	public Transform coverMark;
	public Transform uncoverMark;
	public Hegdehog hegdehog;

	/// <summary>
	/// Tints only the cup, not its children, after a 0.1 s delay.
	/// </summary>
	public void FadeTo (Color col,float time)
	{
		iTween.ColorTo(gameObject, iTween.Hash("color",col,
												"includechildren",false,
												"delay",0.1f,
												"time",time
												,"easetype",iTween.EaseType.easeInExpo
												));
	}
	
	public void SetUse()
	{
		tag = "Cup";
		FadeTo(Color.white,1);
	}
	
	/// <summary>
	/// Fades the cup out in 0.3 s and retags both the cup and its ball so they are treated as
	/// unused.
	/// </summary>
	public void SetUnuse()
	{
		tag = "UnuseCup";
		FadeTo(new Color(1,1,1,0),0.3f);
		hegdehog.tag = "UnuseBall";
	}
	
	public void Cover()
	{
		// Example: with index 3, the drop starts at 0.75 s, the rotation ends at 1.0 s and the
		// move ends at 1.5 s.
		float time = 0.75f;
		float delay = index * 0.25f;
		
		Vector3 offsetRo = new Vector3(0,0.23f,0.02f);
		Vector3 offsetBall = new Vector3(0,-0.01f,0.0f);
		hegdehog.Covered(coverMark.position + offsetBall,0,time);
		// The shuffle sound plays only if the cup actually rotates and is visible. It fires at
		// delay + 0.375 s, halfway through the rotation.
		if (transform.rotation != coverMark.rotation)
		{
			if (this.gameObject.renderer.material.color.a > 0)
				StartCoroutine(SoundEffectManager.SoundWithDelay("cupshuffle",true,delay +time-0.5f + (time-0.5f)/2));
		}
		// The rotation takes 0.25 s, a third of the move, so the cup is turned over before it
		// lands.
		iTween.RotateTo(gameObject, iTween.Hash("rotation",coverMark,
												"time",time-0.5f,"delay",delay,
												"easetype",iTween.EaseType.easeInOutExpo
												));
		
		iTween.MoveTo(gameObject, iTween.Hash("position",coverMark.position + offsetRo,
												"time",time,"delay",delay,
												"easetype",iTween.EaseType.easeInOutExpo,
												"oncomplete","CoverComplete","oncompletetarget",gameObject
												));
	}
	public void StopiTween()
	{
		iTween.Stop(gameObject);
	}
	/// <summary>
	/// Parenting the ball to the cup makes it follow every later move of the cup.
	/// </summary>
	void CoverComplete()
	{
		hegdehog.transform.parent = transform;
		// Of indices 0 to 4, index 4 has the largest delay of 1.0 s and finishes at 1.75 s, so it
		// is the last cup to land.
		if (index == 4)
		{
			StartCoroutine(Core.System.CoverCompleteAll());
		}
	}
	
	/// <summary>
	/// Lifts the cup over 1.5 s and turns it after 0.5 s, then returns its ball to the caller.
	/// </summary>
	public Hegdehog Uncover()
	{
		tag = "SelectedCup";
		StartCoroutine(SoundEffectManager.SoundWithDelay("cupchoose",true,0.3f));
		iTween.MoveTo(gameObject, iTween.Hash("position",uncoverMark,
												"time",1.5f,"delay",0.0f,
												"easetype",iTween.EaseType.easeInOutExpo
												));
		iTween.RotateTo(gameObject, iTween.Hash("rotation",uncoverMark,
												"time",0.5f,"delay",0.5f,
												"easetype",iTween.EaseType.easeInOutExpo
												));
		return hegdehog;
	}
	/// <summary>
	/// Detaching the ball first lets it stay in place while the cup is tinted cyan, then ToWin runs
	/// on it.
	/// </summary>
	public void Correct()
	{
		hegdehog.transform.parent = null;
		iTween.ColorTo(gameObject, iTween.Hash("color",Color.cyan,
												"includechildren",false,
												"delay",0.1f,
												"time",1f,
												"easetype",iTween.EaseType.easeInExpo
												));
		hegdehog.ToWin();
	}
	public void Wrong()
	{
		hegdehog.transform.parent = null;
		iTween.ColorTo(gameObject, iTween.Hash("color",Color.red,
												"includechildren",false,
												"delay",0.1f,
												"time",1f,
												"easetype",iTween.EaseType.easeInExpo
												));
	}
	
	/// <summary>
	/// Makes the cup fully transparent in 0.3 s, then moves it away after 1 s and turns it after
	/// 1.5 s, while the ball is left detached.
	/// </summary>
	public Hegdehog Destroy()
	{
		tag = "SelectedCup";
		hegdehog.transform.parent = null;
		
		iTween.ColorTo(gameObject, iTween.Hash("color", new Color(1,0,0,0),
												"includechildren",false,
												"delay",0.1f,
												"time",0.3f,
												"easetype",iTween.EaseType.easeInExpo
												));
		
		iTween.MoveTo(gameObject, iTween.Hash("position",uncoverMark,
												"time",1.5f,"delay",1f,
												"easetype",iTween.EaseType.easeInOutExpo
												));
		iTween.RotateTo(gameObject, iTween.Hash("rotation",uncoverMark,
												"time",0.5f,"delay",1.5f,
												"easetype",iTween.EaseType.easeInOutExpo
												));
		return hegdehog;
	}
		
	public void Hint()
	{
		// Three loops give three yellow flashes of about 0.5 s each.
		StartCoroutine(Blink(3));
	}
	/// <summary>
	/// Each pass tints yellow, then white, waiting 0.25 s after each tint before starting itself
	/// again while loop is above 0. Any loop value of 1 or less still gives one flash.
	/// </summary>
	public IEnumerator Blink(int loop)
	{
			float delay = 0.05f;
			float time  = 0.2f;
		iTween.ColorTo(gameObject, iTween.Hash("color",Color.yellow,
												"includechildren",false,
												"delay",delay,
												"time",time,
												"easetype",iTween.EaseType.easeInExpo
												));
		yield return new WaitForSeconds(delay+time);
		iTween.ColorTo(gameObject, iTween.Hash("color",Color.white,
												"includechildren",false,
												"delay",delay,
												"time",time,
												"easetype",iTween.EaseType.easeInExpo
												));
		loop--;
		yield return new WaitForSeconds(delay+time);
		if (loop > 0)
		{
			StartCoroutine(Blink(loop));
		}
	}
}
