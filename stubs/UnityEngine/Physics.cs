// Stand-in for the Unity engine: colliders, rigidbodies and raycasts against boxes. No physics is simulated.
using System;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Where the ray first meets the box within distance, in the box's own axes; a box that holds the origin is not hit.</summary>
		internal bool Hit(Vector3 origin, Vector3 direction, float distance)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (origin - transform.position) - center;
			Vector3 d = inverse * direction * (1f / direction.magnitude);
			float[] start = { o.x, o.y, o.z }, step = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			if (Math.Abs(o.x) <= half[0] && Math.Abs(o.y) <= half[1] && Math.Abs(o.z) <= half[2])
			{
				return false;
			}
			float near = 0, far = distance;
			for (int i = 0; i < 3; i++)
			{
				if (step[i] == 0)
				{
					if (Math.Abs(start[i]) > half[i]) { return false; }
					continue;
				}
				float a = (-half[i] - start[i]) / step[i], b = (half[i] - start[i]) / step[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>A force over one fixed step.</summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if ((layerMask & (1 << gameObject.layer)) == 0 || !gameObject.live)
				{
					continue;
				}
				foreach (Component component in gameObject.components)
				{
					BoxCollider box = component as BoxCollider;
					if (box != null && box.enabled && box.Hit(origin, direction, distance))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
