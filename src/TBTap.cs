/*
 * Tap toolbox component that acts only when the reported count equals tapCount, then stores finger
 * data, raises OnTap and sends message.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/Tap")]
public class TBTap : TBComponent
{
    public event EventHandler<TBTap> OnTap;

    public int tapCount = 1;
    public Message message = new Message("OnTap");

    public bool RaiseTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        // With tapCount 2, a single tap returns false and changes nothing.
        if (tapCount != this.tapCount)
            return false;

        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnTap != null)
            OnTap(this);

        Send(message);
        return true;
    }
}
