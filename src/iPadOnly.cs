/*
 * A component with an empty Awake that does no work.
 */
using UnityEngine;

public class iPadOnly : MonoBehaviour {
	void Awake(){
			
	}
}
