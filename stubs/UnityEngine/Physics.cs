// Stand-in for the Unity engine (UnityEngine): plain physics. Colliders are world-aligned boxes; each fixed step moves
// the rigidbodies, then raises OnTriggerEnter/Stay/Exit for overlapping pairs where one is a trigger and
// OnCollisionEnter/Stay/Exit for overlapping solid pairs where one has a Rigidbody. No contact response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the collider, rigidbody and query types and a per-step pass that works over one static
	/// collider list and a table of touching pairs keyed by instance ids.
	/// </summary>
	public struct Bounds
	{
		public Vector3 min, max;
		public Vector3 center { get { return (min + max) * 0.5f; } }
		public Vector3 size { get { return max - min; } }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}

		// The box in world space, its rotated corners enclosed.
		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, h = LocalSize * 0.5f;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = Vector3.Min(min, p); max = Vector3.Max(max, p);
				}
				return new Bounds { min = min, max = max };
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize
		{
			get
			{
				Vector3 s = Vector3.one * radius * 2;
				s[direction] = Math.Max(height, radius * 2);
				return s;
			}
		}
	}

	/// <summary>
	/// This collider has no shape of its own here, so its bounds are a unit box around the
	/// transform rather than the mesh, as Unity would use.
	/// </summary>
	public class MeshCollider : Collider { }

	/// <summary>
	/// radius and height do not affect bounds, which stay a unit box, while Unity sizes the
	/// controller's capsule from them.
	/// </summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		/// <summary>
		/// Step never applies useGravity, which Unity defaults to true, and angularDrag is not
		/// used.
		/// </summary>
		public bool isKinematic, useGravity;
		[NonSerialized] internal Vector3? moveTo;

		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
		public void AddForce(Vector3 f) { if (!isKinematic) velocity += f / mass * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void MovePosition(Vector3 p) { moveTo = p; }
		public void MoveRotation(Quaternion q) { transform.rotation = q; }
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { Rigidbody r = rigidbody; return r != null ? r.transform : collider.transform; } }
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Vector3 normal;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		static List<Collider> colliders = new List<Collider>();
		static Dictionary<long, bool> touching = new Dictionary<long, bool>();
		static Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();

		internal static void Add(Collider c) { if (!colliders.Contains(c)) colliders.Add(c); }
		internal static void Remove(Collider c) { colliders.Remove(c); }
		internal static void Reset() { colliders.Clear(); touching.Clear(); pairs.Clear(); }

		static bool Live(Collider c) { return !c.destroyed && c.enabled && c.go != null && !c.go.destroyed && c.go.activeSelf && !c.go.isPrefab; }

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.LiveObjects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null) continue;
				if (rb.moveTo.HasValue) { go.transform.position = rb.moveTo.Value; rb.moveTo = null; }
				else if (!rb.isKinematic)
				{
					rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
					go.transform.position += rb.velocity * dt;
				}
			}

			List<Collider> live = colliders.FindAll(Live);
			Bounds[] b = new Bounds[live.Count];
			Rigidbody[] rbs = new Rigidbody[live.Count];
			for (int i = 0; i < live.Count; i++) { b[i] = live[i].bounds; rbs[i] = live[i].attachedRigidbody; }
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], c = live[j];
					if (rbs[i] != null && rbs[i] == rbs[j]) continue;
					bool trigger = a.isTrigger || c.isTrigger;
					if (!trigger && rbs[i] == null && rbs[j] == null) continue;
					if (!b[i].Intersects(b[j])) continue;
					long key = a.id < c.id ? ((long)a.id << 32) | (uint)c.id : ((long)c.id << 32) | (uint)a.id;
					now.Add(key);
					bool was = touching.ContainsKey(key);
					touching[key] = trigger;
					pairs[key] = new[] { a, c };
					Raise(a, c, trigger, was ? "Stay" : "Enter");
				}
			foreach (long key in new List<long>(touching.Keys))
			{
				if (now.Contains(key)) continue;
				bool trigger = touching[key];
				Collider[] p = pairs[key];
				touching.Remove(key); pairs.Remove(key);
				if (Live(p[0]) && Live(p[1])) Raise(p[0], p[1], trigger, "Exit");
			}
		}

		static void Raise(Collider a, Collider c, bool trigger, string phase)
		{
			if (trigger)
			{
				Deliver(a, "OnTrigger" + phase, c);
				Deliver(c, "OnTrigger" + phase, a);
			}
			else
			{
				// relativeVelocity is left at zero, where Unity fills it in.
				Deliver(a, "OnCollision" + phase, new Collision { collider = c });
				Deliver(c, "OnCollision" + phase, new Collision { collider = a });
			}
		}

		// To the collider's object and, when another, to its rigidbody's object.
		static void Deliver(Collider self, string message, object arg)
		{
			Engine.Notify(self.gameObject, message, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Engine.Notify(rb.gameObject, message, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (direction.sqrMagnitude < 1e-12f) return false;
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in colliders.ToArray())
			{
				if (!Live(c) || c.isTrigger) continue;
				Bounds bb = c.bounds;
				if (bb.Contains(origin)) continue;
				float t;
				if (RayBox(origin, d, bb, out t) && t <= best)
				{
					best = t;
					// normal is just the reversed ray direction, not the normal of the face that
					// was hit as Unity reports it.
					hit = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = -d };
				}
			}
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit h;
			return Raycast(origin, direction, out h, distance);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }

		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t)
		{
			float tmin = 0, tmax = float.MaxValue;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}
	}
}
