/*
 * Long-press toolbox component: RaiseLongPress stores finger index and position, notifies
 * OnLongPress subscribers, sends message, and always returns true.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/LongPress")]
public class TBLongPress : TBComponent
{
    public event EventHandler<TBLongPress> OnLongPress;

    public Message message = new Message("OnLongPress");

    public bool RaiseLongPress(int fingerIndex, Vector2 fingerPos)
    {
        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnLongPress != null)
            OnLongPress(this);

        Send(message);
        return true;
    }
}
