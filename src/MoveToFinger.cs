/*
 * Moves this object to the world point under each finger press, keeping its current depth from the
 * main camera.
 */
using UnityEngine;

public class MoveToFinger : MonoBehaviour {
	
	void OnEnable()
	{
		FingerGestures.OnFingerDown += OnFingerDown;
	}
	
	void OnDisable()
	{
		FingerGestures.OnFingerDown -= OnFingerDown;
	}
	
	void OnFingerDown( int fingerIndex, Vector2 fingerPos )
	{
		transform.position = GetWorldPos( fingerPos );
	}
	
	Vector3 GetWorldPos( Vector2 screenPos )
	{
		Camera cam = Camera.main;
		// Uses the camera-to-object z gap as depth, so the point lands on the object's plane.
		return cam.ScreenToWorldPoint( new Vector3( screenPos.x, screenPos.y, Mathf.Abs( transform.position.z - cam.transform.position.z ) ) );
	}
}
