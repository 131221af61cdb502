// Stand-in of UnityEngine.Rigidbody: forces, torque and gravity move it each physics step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
		/// <summary>
		/// Divides by mass, where Unity divides torque by the inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

		/// <summary>Pushes away from the point, weaker with distance, nothing past the radius.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 away = transform.position - position;
			float distance = away.magnitude;
			// A radius of 0 pushes nothing here; Unity applies the full force at any distance
			// then.
			if (distance > radius) return;
			Vector3 direction = distance < 1e-4f ? Vector3.up : away / distance;
			AddForce(direction * force * (1f - distance / radius));
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (turn > 1e-4f) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
		}
	}
}
