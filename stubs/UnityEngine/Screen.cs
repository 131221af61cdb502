// Stand-in of UnityEngine.Screen: 1280x720 unless the host sets another size.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static int sleepTimeout { get; set; }
	}
}
