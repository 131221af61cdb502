/*
 * Declares a MonoBehaviour component that has no fields and no behaviour.
 */
using UnityEngine;

public class BoyAddMoneyForTest : MonoBehaviour {
}
