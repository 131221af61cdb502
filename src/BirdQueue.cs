/*
 * One queued bird task: its type name, duration in seconds and a cancel flag.
 */
using UnityEngine;

public class BirdQueue {
	public string type;
	public bool canCancel;
	public float queueTime = 6f;
	
	public BirdQueue( string _type, float _time, bool _canCancel=false )
	{
		type = _type;
		queueTime = _time;
		canCancel = _canCancel;
	}
}
