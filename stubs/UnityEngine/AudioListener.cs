// Stand-in of UnityEngine.AudioListener: pausing or zero volume silences every sound.
namespace UnityEngine
{
	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}
}
