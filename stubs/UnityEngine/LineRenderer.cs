// Stand-in of UnityEngine.LineRenderer: keeps its points; nothing is drawn.
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}
}
