// Stand-in of UnityEngine.Gizmos: editor drawing, which does nothing here.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
