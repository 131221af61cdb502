// Stand-in of UnityEngine.Physics: raycasts against box colliders, rigidbodies moved by forces and gravity, trigger messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Runtime.Objects())
				if (go.activeInHierarchy)
					foreach (T c in go.GetComponents<T>()) list.Add(c);
			return list;
		}

		/// <summary>
		/// Uses every layer; Unity's default mask leaves out the Ignore Raycast layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.MaxValue, -1); }

		/// <summary>The nearest enabled collider on a layer of the mask within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			foreach (Collider c in Live<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d = c.Intersect(ray);
				if (d >= 0f && d <= best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>One physics step of the frame: moves rigidbodies, then sends trigger messages.</summary>
		internal static void Step()
		{
			foreach (Rigidbody r in Live<Rigidbody>()) r.Step(Time.deltaTime);
			List<Collider> all = Live<Collider>().FindAll(c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
					{
						now.Add((all[i], all[j]));
						Notify(all[i], all[j], touching.Contains((all[i], all[j])) ? "OnTriggerStay" : "OnTriggerEnter");
					}
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null) Notify(pair.Item1, pair.Item2, "OnTriggerExit");
			touching = now;
		}

		static void Notify(Collider a, Collider b, string message)
		{
			Messages.Send(a.gameObject, message, b);
			Messages.Send(b.gameObject, message, a);
		}

		internal static void Reset() { touching.Clear(); }
	}
}
