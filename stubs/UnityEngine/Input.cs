// Stand-in of UnityEngine.Input: the mouse and keys, fed by the host for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, A, S, Escape }

	public static class Input
	{
		static bool held, down, up, nextDown, nextUp;
		static Vector3 position, nextPosition;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only button 0 is ever reported; Unity reports the right and middle buttons as 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void Press(Vector2 at) { nextPosition = at; nextDown = true; }
		internal static void Move(Vector2 to) { nextPosition = to; }
		internal static void Release(Vector2 at) { nextPosition = at; nextUp = true; }
		internal static void Key(KeyCode key) { nextKeys.Add(key); }

		internal static void BeginFrame()
		{
			position = nextPosition;
			down = nextDown;
			up = nextUp;
			if (down) held = true;
			if (up) held = false;
			nextDown = nextUp = false;
			keysDown.UnionWith(nextKeys);
			nextKeys.Clear();
		}

		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
		}

		internal static void Reset()
		{
			held = down = up = nextDown = nextUp = false;
			position = nextPosition = Vector3.zero;
			keysDown.Clear();
			nextKeys.Clear();
		}
	}
}
