// Stand-in for the Unity engine's physics: gravity, rays against box colliders, a character
// controller on a flat ground at y = 0, and rigidbodies that only hold their values. Only what the
// game's scripts call. Not the engine itself.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			direction.Normalize();
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// The nearest active BoxCollider on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in GameObject.scene)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					float distance;
					if (c is BoxCollider && ((BoxCollider)c).Hit(ray, out distance) && distance < nearest)
					{
						nearest = distance;
						hitInfo.transform = c.transform;
					}
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box around the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Hit(Ray ray, out float distance)
		{
			Vector3 min = transform.position + center - size / 2f;
			Vector3 max = transform.position + center + size / 2f;
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			if (!Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
				|| !Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
				|| !Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far))
				return false;
			distance = near;
			return true;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(direction) < 1E-06f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		// Moves the object; the ground at y = 0 stops it falling.
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0f;
			if (isGrounded)
				p.y = 0f;
			transform.position = p;
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}
}
