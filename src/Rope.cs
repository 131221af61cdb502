/*
 * Draws a line through a chain of physics joints. Start reads each joint's Rigidbody and
 * SpringJoint, applies the shared mass, drag, spring, damper and distance settings, and keeps the
 * line hidden until ShowRenderer is called. Each physics step copies the joint positions into the
 * line's vertices.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rope : MonoBehaviour {
	LineRenderer line;
	public List<Transform> joints;
	List<Rigidbody> jointsRigidbody;
	List<SpringJoint> springs;
	
	public float jointsMass = 0.1f;
	public float jointsSpring = 2;
	public float jointsDamper = 0.2f;
	
	public float jointsMaxDist = 0.5f;
	public float jointsDrag;
	public float jointsMinDist;
	
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer>();
		// One vertex per joint. Every joint needs a Rigidbody and a SpringJoint, which
		// JointsConfig reads by index.
		line.SetVertexCount(joints.Count);
		JointsConfig();
		line.enabled = false;
	}
	
	void FixedUpdate(){
		for(int i = 0;i < joints.Count;i++){
			line.SetPosition(i,joints[i].position);	
		}
	}
	
	public void ShowRenderer(){
		line.enabled = true;
	}
	
	void JointsConfig(){
		jointsRigidbody = new List<Rigidbody>();
		springs = new List<SpringJoint>();
		for(int i = 0;i < joints.Count;i++){
			jointsRigidbody.Add(joints[i].rigidbody);
			springs.Add(joints[i].GetComponent<SpringJoint>());
		}
		
		for(int i = 0;i < joints.Count;i++){
			jointsRigidbody[i].mass = jointsMass;
			jointsRigidbody[i].drag = jointsDrag;
			springs[i].spring = jointsSpring;
			springs[i].damper = jointsDamper;
			springs[i].minDistance = jointsMinDist;
			springs[i].maxDistance = jointsMaxDist;
		}
	}
	

}
