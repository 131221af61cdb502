/*
 * Keeps this object active only when it matches the screen shape, checked once in Awake. A
 * width-to-height ratio above 1.6 counts as wide. For example, 1920x1080 gives 1.78, so the wide
 * variant is used, while 1280x800 gives exactly 1.6, so the normal variant is used.
 */
using UnityEngine;

public class CheckResolutionForBG : MonoBehaviour {
    public bool isForWide = false;
	void Awake () {
        // The float cast keeps the division from truncating to an integer ratio.
        if (((float)Screen.width / Screen.height) > 1.6f)
        {
            if (isForWide)
                gameObject.active = true;
            else
                gameObject.active = false;
        }
        else
        {
            if (isForWide)
                gameObject.active = false;
            else
                gameObject.active = true;
        }
	}
	
	void Update () {
	
	}
}
