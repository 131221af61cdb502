// Stand-in of UnityEngine.Application: opening an address and quitting print what they do; nothing is fetched.
namespace UnityEngine
{
	public enum RuntimePlatform { Android }

	public static class Application
	{
		internal static bool quitRequested;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void OpenURL(string url) { Debug.Log("[app] open " + url); }

		public static void Quit()
		{
			Debug.Log("[app] quit");
			quitRequested = true;
		}
	}
}
