// Stand-in for Unity's colliders, physics queries and camera (Collider, BoxCollider, SphereCollider,
// CharacterController, Physics.Raycast, Camera): axis-aligned world bounds, no rigid-body dynamics.
using StandIn;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Extents() { return Vector3.zero; }

		public Bounds bounds
		{
			// Unlike Unity, these bounds always sit at the object's position and ignore its scale.
			get { return new Bounds(transform.position, Extents() * 2); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		// The box turns with its object; its bounds are the axis-aligned box around it.
		internal override Vector3 Extents()
		{
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(size.x / 2, 0, 0), ay = r * new Vector3(0, size.y / 2, 0), az = r * new Vector3(0, 0, size.z / 2);
			return new Vector3(System.MathF.Abs(ax.x) + System.MathF.Abs(ay.x) + System.MathF.Abs(az.x),
				System.MathF.Abs(ax.y) + System.MathF.Abs(ay.y) + System.MathF.Abs(az.y),
				System.MathF.Abs(ax.z) + System.MathF.Abs(ay.z) + System.MathF.Abs(az.z));
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Extents() { return new Vector3(radius, radius, radius); }
	}

	// An upright capsule that moves by Move and stands on the colliders below it.
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		public bool isGrounded { get; private set; }

		internal override Vector3 Extents() { return new Vector3(radius, height / 2, radius); }

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			isGrounded = false;
			Bounds me = bounds;
			foreach (Collider other in Engine.Colliders())
			{
				if (other == this || other.isTrigger) continue;
				Bounds o = other.bounds;
				bool over = me.min.x < o.max.x && me.max.x > o.min.x && me.min.z < o.max.z && me.max.z > o.min.z;
				if (over && motion.y <= 0 && me.min.y <= o.max.y && me.min.y >= o.max.y + motion.y - 0.01f)
				{
					transform.position = transform.position + new Vector3(0, o.max.y - me.min.y, 0);
					isGrounded = true;
				}
			}
		}
	}

	public static class Physics
	{
		// The nearest collider whose bounds the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Colliders())
			{
				Bounds b = c.bounds;
				float near = 0, far = maxDistance;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (System.MathF.Abs(v[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					near = System.MathF.Max(near, System.MathF.Min(t1, t2));
					far = System.MathF.Min(far, System.MathF.Max(t1, t2));
				}
				// A ray that starts inside a box hits it at distance 0 here, where Unity does not
				// report colliders that contain the origin.
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { distance = near, point = origin + d * near, collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		const float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		// A ray from the camera through a point on the screen (pixels, origin bottom left).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = System.MathF.Tan(fieldOfView * System.MathF.PI / 360f);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
