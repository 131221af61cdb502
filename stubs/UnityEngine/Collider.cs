// Stand-in of UnityEngine.Collider: a box (center and size in local units, scaled, not turned) for raycasts and triggers.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return WorldCenter - Extents; } }
		internal Vector3 Max { get { return WorldCenter + Extents; } }
		Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		Vector3 Extents
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		/// <summary>Distance along the ray to the box, or -1 when it misses.</summary>
		internal float Intersect(Ray ray)
		{
			Vector3 min = Min, max = Max, s = transform.lossyScale;
			if (s.x == 0 || s.y == 0 || s.z == 0) return -1f; // a box shrunk to nothing takes no hits, as in Unity
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return -1f;
			}
			return near;
		}
	}
}
