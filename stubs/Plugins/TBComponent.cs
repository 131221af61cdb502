// Stand-in of the FingerGestures toolbox base: the finger a gesture came from, and the message it sends to its object.
using UnityEngine;

public class TBComponent : MonoBehaviour
{
	public delegate void EventHandler<T>(T source) where T : TBComponent;

	// A message sent to this component's object when the gesture happens.
	[System.Serializable]
	public class Message
	{
		public string methodName;

		public Message(string methodName)
		{
			this.methodName = methodName;
		}
	}

	public int FingerIndex { get; protected set; }
	public Vector2 FingerPos { get; protected set; }

	protected bool Send(Message msg)
	{
		if (msg == null || string.IsNullOrEmpty(msg.methodName))
			return false;
		gameObject.SendMessage(msg.methodName, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
