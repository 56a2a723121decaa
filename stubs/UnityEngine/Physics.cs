/*
 * Stand-in for the game engine (UnityEngine): plain physics and the camera. Rigidbodies move by
 * their velocity each step; box and sphere colliders are axis-aligned boxes at their object's
 * position, scaled by localScale. A rigidbody that starts to overlap a trigger sends
 * OnTriggerEnter to both objects. The camera looks along +z from its position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public Vector3 spin;
		// Every force the scripts add is an impulse.
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * (1f / mass); }
		/// <summary>
		/// Torque only adds to spin, which Step never turns into rotation, unlike Unity, where
		/// torque turns the body.
		/// </summary>
		public void AddTorque(float x, float y, float z) { spin = spin + new Vector3(x, y, z); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
		internal Vector3 Min { get { return Centre - Half; } }
		internal Vector3 Max { get { return Centre + Half; } }
		Vector3 Centre
		{
			get
			{
				Vector3 s = transform.localScale;
				return transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			}
		}
		Vector3 Half
		{
			get
			{
				Vector3 s = transform.localScale, h = HalfSize;
				return new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z));
			}
		}
		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			return Engine.live.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>());
		}

		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Rigidbody> bodies = Engine.live.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Rigidbody>()).ToList();
			foreach (Rigidbody rb in bodies)
			{
				if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f, 0) * dt;
				// Solid colliders never block or push each other, so bodies pass through, unlike
				// Unity.
				rb.transform.position = rb.transform.position + rb.velocity * dt;
			}
			List<Collider> triggers = Colliders().Where(c => c.isTrigger).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody rb in bodies)
				foreach (Collider mine in rb.GetComponents<Collider>())
					foreach (Collider trigger in triggers.Where(t => t.gameObject != rb.gameObject && t.Overlaps(mine)))
					{
						now.Add((mine, trigger));
						if (touching.Contains((mine, trigger))) continue;
						foreach (MonoBehaviour mb in rb.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnTriggerEnter", trigger);
						foreach (MonoBehaviour mb in trigger.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnTriggerEnter", mine);
					}
			touching = now;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				// With near starting at 0, a ray that starts inside a box hits it at distance 0,
				// unlike Unity, which skips colliders the ray starts inside.
				float near = 0, far = maxDistance;
				Vector3 min = c.Min, max = c.Max;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			// The first active camera counts as main, tagged or not, unlike Unity, which needs the
			// MainCamera tag.
			get { return Engine.live.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		// Half the view's height at depth 1, and the screen's width over its height.
		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		Vector3 Direction(Vector3 screen)
		{
			return new Vector3((screen.x / Screen.width * 2 - 1) * Tan * Aspect, (screen.y / Screen.height * 2 - 1) * Tan, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = Direction(position);
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return new Ray(transform.position, d * (1 / length));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + Direction(position) * position.z;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 r = position - transform.position;
			return new Vector3(0.5f + r.x / (r.z * Tan * Aspect) / 2, 0.5f + r.y / (r.z * Tan) / 2, r.z);
		}
	}
}
