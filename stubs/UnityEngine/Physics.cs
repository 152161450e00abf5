// Stand-in for the Unity engine: ray casts against box colliders, rigidbodies, cameras and window animations.
// No simulation and no rendering: a camera only projects points, an Animation only shows its child of the clip's name.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		// The nearest enabled box on an active object of a masked layer; a box that holds the origin is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 o = box.transform.InverseTransformPoint(ray.origin) - box.center;
				Vector3 d = box.transform.InverseTransformPoint(ray.origin + ray.direction) - box.center - o;
				float near = 0, far = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float half = Pick(box.size, axis) / 2, p = Pick(o, axis), v = Pick(d, axis);
					inside &= Math.Abs(p) <= half;
					if (Math.Abs(v) < 1e-9f)
					{
						if (Math.Abs(p) > half) near = float.MaxValue;
						continue;
					}
					float t1 = (-half - p) / v, t2 = (half - p) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * near, distance = near };
			}
			return hitInfo.collider != null;
		}

		static float Pick(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				return EngineHost.Objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
					.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float halfHeight = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfWidth = halfHeight * w / h;
			return new Vector3(rect.x * Screen.width + (p.x / halfWidth + 1) / 2 * w, rect.y * Screen.height + (p.y / halfHeight + 1) / 2 * h, p.z);
		}
	}

	// No clips: playing one shows the child object of that name and hides its siblings, as the game's window clips do.
	public class Animation : Behaviour
	{
		public bool Play(string animation)
		{
			Transform shown = transform.Cast<Transform>().FirstOrDefault(child => child.name == animation);
			if (shown == null) return false;
			foreach (Transform child in transform)
				if (child != shown) child.gameObject.SetActive(false);
			shown.gameObject.SetActive(true);
			return true;
		}
	}
}
