/*
 * Animates a credits block with chained iTween moves along local y. It starts parked at
 * posYHideText. Show slides it to posYStartText, then it scrolls to posYEndText, jumps back to the
 * start and scrolls again without end. Hide and Back end the sequence.
 */
using UnityEngine;

public class Credit : MonoBehaviour {
    public float posYEndText;
    public float posYStartText;
    public float posYHideText;
    public GameObject credit;
    public GameObject backBtn;

	/// <summary>
	/// Parks the credits off screen so nothing shows until Show runs.
	/// </summary>
	void Start () {
        credit.transform.localPosition = new Vector3(credit.transform.localPosition.x,posYHideText,credit.transform.localPosition.z);
	}
	
	void Update () {
        // Pressing S starts the sequence; Show is not called anywhere else in this class.
        if (Input.GetKeyDown(KeyCode.S))
        {
            Show();
        }
	}

    /// <summary>
    /// Waits 0.6 s, then eases to the start height in 0.5 s, with a slight overshoot from
    /// easeOutBack.
    /// </summary>
    void Show()
    {
        // iTween sends the oncomplete message to the tweened object, so the chain continues only
        // if credit receives MoveCredit, EndCredit and the other messages.
        iTween.MoveTo(credit.gameObject, iTween.Hash("delay", 0.6f,
                                                    "islocal", true,
                                                    "position", new Vector3(credit.transform.localPosition.x, posYStartText, credit.transform.localPosition.z),
                                                    "time", 0.5f, "easetype", iTween.EaseType.easeOutBack,
                                                    "oncomplete", "MoveCredit"
                                                    ));
    }

    /// <summary>
    /// Pauses 2 s, then scrolls at a constant speed to posYEndText over 20 s and hands off to
    /// EndCredit.
    /// </summary>
    void MoveCredit()
    {
        iTween.MoveTo(credit.gameObject, iTween.Hash("delay", 2.0f,
                                                    "islocal", true,
                                                    "position", new Vector3(credit.transform.localPosition.x, posYEndText, credit.transform.localPosition.z),
                                                    "time", 20f, "easetype", iTween.EaseType.linear,
                                                    "oncomplete", "EndCredit"
                                                    ));
    }

    /// <summary>
    /// Returns to posYStartText in 1 s and calls MoveCredit again, which makes the scroll a loop
    /// with no exit of its own.
    /// </summary>
    void EndCredit()
    {
        iTween.MoveTo(credit.gameObject, iTween.Hash(
                                                    "time", 1.0f,
                                                    "islocal", true,
                                                    "position", new Vector3(credit.transform.localPosition.x, posYStartText, credit.transform.localPosition.z),
                                                    "easetype", iTween.EaseType.easeOutBack,
                                                    "oncomplete", "MoveCredit"
                                                    ));
    }

    /// <summary>
    /// Slides the credits back to the hidden height in 0.5 s; this tween has no oncomplete, so the
    /// loop stops here.
    /// </summary>
    void Hide()
    {
        iTween.MoveTo(credit.gameObject, iTween.Hash( 
                                                    "islocal", true,
                                                    "position", new Vector3(credit.transform.localPosition.x, posYHideText, credit.transform.localPosition.z),
                                                    "time", 0.5f,
                                                    "easetype", iTween.EaseType.easeInBack
                                                    ));
    }

    /// <summary>
    /// Stops the tweens on the back button and on this object, then swaps the Credits screen for
    /// the main menu.
    /// </summary>
    void Back()
    {
        iTween.Stop(backBtn.gameObject);
        iTween.Stop(gameObject);
        Core.GUI.Show("MainMenu");
        Core.GUI.Hide("Credits");
    }
}
