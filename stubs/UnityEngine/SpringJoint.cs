// Stand-in of UnityEngine.SpringJoint: its settings only.
namespace UnityEngine
{
	public class SpringJoint : Component
	{
		public float spring, damper, minDistance, maxDistance;
	}
}
