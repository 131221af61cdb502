using UnityEngine;

/// <summary>
/// Holder of the ranking; it has no behaviour of its own.
/// </summary>
public class Ranking : MonoBehaviour {
	
}
