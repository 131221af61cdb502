/*
 * Inspector settings for one tween: whether it runs, its target, easing, time and delay.
 */
using System;
using UnityEngine;

[System.Serializable] 
public class Movement{
	public bool use;
	public Vector3 to;
	public iTween.EaseType ease;
	public float time;
	public float delay;
}
