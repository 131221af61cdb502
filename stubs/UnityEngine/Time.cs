// Stand-in of UnityEngine.Time: simulated time, advanced 1/30 s a frame by the host.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Unity's default is 0.02 and settable; here it stays 1/30.
		/// </summary>
		public static float fixedDeltaTime { get { return 1f / 30f; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)now; } }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = 1f / 30f;
			now += 1.0 / 30.0;
		}

		internal static void Reset()
		{
			now = 0;
			frameCount = 0;
			deltaTime = 0;
		}
	}
}
