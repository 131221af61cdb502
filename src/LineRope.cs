/*
 * Draws a line through the joints' positions, one vertex per joint, refreshed every physics step.
 */
using UnityEngine;

public class LineRope : MonoBehaviour {
	
	LineRenderer line;
	
	public Transform[] joints;
	
	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer>();
		line.SetVertexCount(joints.Length);
	}
	
	void FixedUpdate () {
		for(int i = 0; i < joints.Length; i ++){
			line.SetPosition(i, joints[i].position);
		}
	}
}
