// Stand-in of UnityEngine.Texture and Texture2D: placeholder art with a name only.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }
}
