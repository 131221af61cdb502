// Stand-in of the FingerGestures input plug-in: the host adds this component once; each frame it turns
// the mouse (finger 0) into drag, tap, double tap and long press events and messages.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void DragBeginHandler(Vector2 fingerPos, Vector2 startPos);
	public delegate void DragMoveHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void DragEndHandler(Vector2 fingerPos);
	public delegate void TapHandler(Vector2 fingerPos, int tapCount);
	public delegate void FingerTapHandler(int fingerIndex, Vector2 fingerPos, int tapCount);
	public delegate void FingerDownHandler(int fingerIndex, Vector2 fingerPos);

	public static event DragBeginHandler OnDragBegin;
	public static event DragMoveHandler OnDragMove;
	public static event DragEndHandler OnDragEnd;
	public static event TapHandler OnTap;
	public static event FingerTapHandler OnFingerTap;
	public static event FingerDownHandler OnFingerDown;

	const float DragDistance = 5f;			// pixels the finger moves before a press is a drag
	const float LongPressTime = 1f;			// seconds held still for a long press
	const float DoubleTapTime = 0.5f;		// most seconds between taps that count together
	const float DoubleTapDistance = 20f;	// most pixels between taps that count together

	bool down, dragging, longPressed;
	Vector2 startPos, lastPos, lastTapPos;
	float pressTime, lastTapTime = -100f;
	int lastTapCount;

	void Update()
	{
		Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0))
			Press(pos);
		if (!down)
			return;
		if (!dragging && (pos - startPos).magnitude > DragDistance)
		{
			dragging = true;
			lastPos = startPos;
			if (OnDragBegin != null)
				OnDragBegin(pos, startPos);
		}
		if (dragging && pos != lastPos)
		{
			Vector2 delta = pos - lastPos;
			lastPos = pos;
			if (OnDragMove != null)
				OnDragMove(pos, delta);
		}
		if (!dragging && !longPressed && Time.time - pressTime >= LongPressTime)
		{
			longPressed = true;
			GameObject target = ObjectUnder(pos);
			TBLongPress longPress = target != null ? target.GetComponent<TBLongPress>() : null;
			if (longPress != null)
				longPress.RaiseLongPress(0, pos);
		}
		if (Input.GetMouseButtonUp(0))
			Release(pos);
	}

	void Press(Vector2 pos)
	{
		down = true;
		dragging = false;
		longPressed = false;
		startPos = pos;
		pressTime = Time.time;
		if (OnFingerDown != null)
			OnFingerDown(0, pos);
		GameObject target = ObjectUnder(pos);
		if (target != null)
			target.SendMessage("OnFingerDown", SendMessageOptions.DontRequireReceiver);
	}

	void Release(Vector2 pos)
	{
		down = false;
		if (dragging && OnDragEnd != null)
			OnDragEnd(pos);
		GameObject target = ObjectUnder(pos);
		if (target != null)
			target.SendMessage("OnFingerUp", SendMessageOptions.DontRequireReceiver);
		if (dragging || longPressed)
			return;

		// A tap soon after and near the last one adds to its count.
		bool again = Time.time - lastTapTime <= DoubleTapTime && (pos - lastTapPos).magnitude <= DoubleTapDistance;
		int tapCount = again ? lastTapCount + 1 : 1;
		lastTapCount = tapCount;
		lastTapTime = Time.time;
		lastTapPos = pos;

		if (OnTap != null)
			OnTap(pos, tapCount);
		if (OnFingerTap != null)
			OnFingerTap(0, pos, tapCount);
		if (target == null)
			return;
		target.SendMessage("OnFingerTap", SendMessageOptions.DontRequireReceiver);
		TBTap tap = target.GetComponent<TBTap>();
		if (tap != null)
			tap.RaiseTap(0, pos, tapCount);
	}

	// The object whose collider the finger's ray meets first, or null.
	static GameObject ObjectUnder(Vector2 pos)
	{
		Camera cam = Camera.main;
		if (cam == null)
			return null;
		RaycastHit hit;
		if (!Physics.Raycast(cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0)), out hit))
			return null;
		return hit.collider.gameObject;
	}
}
