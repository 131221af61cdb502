// Stand-in of UnityEngine.Camera: an orthographic camera looking along its forward axis.
namespace UnityEngine
{
	/// <summary>
	/// Always projects orthographically; a Unity camera can also be perspective, and is so by
	/// default.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>Half the height of the view, in world units.</summary>
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>
		/// The aspect comes from the whole screen; Unity uses the camera's own viewport rect.
		/// </summary>
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Quaternion r = transform.rotation;
			return transform.position + r * new Vector3((v.x - 0.5f) * 2f * HalfWidth, (v.y - 0.5f) * 2f * orthographicSize, v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x / (2f * HalfWidth) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0f)), transform.forward);
		}
	}
}
