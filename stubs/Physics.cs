// Stand-in for the game engine's physics, plainly: a non-kinematic Rigidbody falls under gravity, moves
// by its velocity and stops on top of a solid BoxCollider of an object without a rigidbody; a trigger
// BoxCollider sends OnTriggerEnter when another collider's box enters its own; Raycast hits the nearest
// collider's box. Boxes are world-aligned: their object's rotation is ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool freezeRotation;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			// Only VelocityChange has an effect here. In Unity, the Force, Acceleration and
			// Impulse modes change velocity too.
			if (mode == ForceMode.VelocityChange) velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(s, center);
			Vector3 h = Vector3.Scale(s, size) * 0.5f;
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			min = c - h;
			max = c + h;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<Tuple<Collider, Collider>> inside = new HashSet<Tuple<Collider, Collider>>();

		static float Bottom(Rigidbody body)
		{
			Collider own = body.collider;
			if (!own || own.isTrigger) return body.transform.position.y;
			Vector3 min, max;
			own.Bounds(out min, out max);
			return min.y;
		}

		internal static void Step()
		{
			List<Collider> colliders = Engine.Components<Collider>().Where(c => c.Live).ToList();
			List<Collider> floors = colliders.Where(c => !c.isTrigger && !c.rigidbody).ToList();
			foreach (Rigidbody body in Engine.Components<Rigidbody>().Where(b => !b.isKinematic))
			{
				float before = Bottom(body);
				body.velocity += gravity * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
				float after = Bottom(body);
				Vector3 p = body.transform.position;
				foreach (Collider floor in floors)
				{
					Vector3 min, max;
					floor.Bounds(out min, out max);
					if (p.x < min.x || p.x > max.x || p.z < min.z || p.z > max.z) continue;
					if (before >= max.y - 1e-4f && after < max.y)
					{
						body.transform.position = new Vector3(p.x, p.y + max.y - after, p.z);
						body.velocity = Vector3.zero;
					}
				}
			}
			inside.RemoveWhere(pair => !pair.Item1.Live || !pair.Item2.Live || !Overlap(pair.Item1, pair.Item2));
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
				foreach (Collider other in colliders)
				{
					if (other.gameObject == trigger.gameObject || !trigger.Live || !Overlap(trigger, other)) continue;
					// Only the trigger's object is messaged, and no Rigidbody is needed. Unity
					// needs a rigidbody on one side and messages both objects.
					if (inside.Add(Tuple.Create(trigger, other))) trigger.gameObject.SendMessage("OnTriggerEnter", other);
				}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>The nearest collider whose box the ray enters within maxDistance, on the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Engine.Components<Collider>().Where(c => c.Live && (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				// Because near starts at 0, an origin inside a box hits it at distance 0. Unity
				// does not report colliders that contain the ray's origin.
				float near = 0, far = maxDistance;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
			}
			return hit.collider != null;
		}
	}
}
