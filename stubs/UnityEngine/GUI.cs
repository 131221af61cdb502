// Stand-in of UnityEngine.GUI (immediate mode): nothing is drawn; a button is pressed when the host clicks in its rect.
namespace UnityEngine
{
	public class GUISkin : Object { }

	public enum EventType { Layout, Repaint }

	/// <summary>The GUI event OnGUI is handling: each frame runs it once to lay out and once to repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>True in the repaint of the frame the mouse is released inside the rect (GUI y grows downward).</summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Event.current.type == EventType.Repaint && Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>The value kept between the ends, less the thumb's size, as Unity's scrollbar does.</summary>
		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return Mathf.Clamp(value, Mathf.Min(topValue, bottomValue), Mathf.Max(topValue, bottomValue) - size); }
	}
}
