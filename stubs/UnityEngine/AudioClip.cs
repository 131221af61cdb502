// Stand-in of UnityEngine.AudioClip: a named sound of some length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}
