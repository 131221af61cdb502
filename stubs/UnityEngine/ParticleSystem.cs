// Stand-in of UnityEngine.ParticleSystem: only whether it emits.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
