// Stand-in for UnityEngine's physics: axis-aligned colliders, rigidbodies moved by their forces, contact messages, raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody body = t.GetComponent<Rigidbody> ();
					if (body) return body;
				}
				return null;
			}
		}

		/// <summary>
		/// Every collider here is an axis-aligned box at the transform's position that ignores
		/// rotation, so a sphere collides as its bounding cube, unlike Unity, which uses the real
		/// shapes.
		/// </summary>
		public Bounds bounds { get { return new Bounds (transform.position, Size ()); } }

		internal virtual Vector3 Size () { return Vector3.zero; }

		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 Size ()
		{
			Vector3 s = Vector3.Scale (size, transform.lossyScale);
			return new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z));
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Size ()
		{
			Vector3 s = transform.lossyScale;
			float d = 2 * radius * Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z)));
			return new Vector3 (d, d, d);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		Vector3 acceleration, velocityChange;
		int wokenFrame = -10;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (force != Vector3.zero) wokenFrame = Time.frameCount;
			if (mode == ForceMode.Force) acceleration += force / mass;
			if (mode == ForceMode.Acceleration) acceleration += force;
			if (mode == ForceMode.Impulse) velocityChange += force / mass;
			if (mode == ForceMode.VelocityChange) velocityChange += force;
		}

		/// <summary>
		/// Pushes away from a point lowered by upwardsModifier, falling off to nothing at the radius.
		/// </summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			float distance = Vector3.Distance (transform.position, explosionPosition);
			if (explosionRadius > 0 && distance > explosionRadius) return;
			float strength = explosionRadius > 0 ? explosionForce * (1 - distance / explosionRadius) : explosionForce;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			AddForce ((transform.position - from).normalized * strength, mode);
		}

		public void WakeUp () { wokenFrame = Time.frameCount; }

		public bool IsSleeping () { return velocity == Vector3.zero && Time.frameCount > wokenFrame + 1; }

		internal void Simulate (float dt)
		{
			// No gravity is ever applied in this stub, whereas a Unity rigidbody falls under
			// gravity by default.
			if (!isKinematic) {
				velocity += acceleration * dt + velocityChange;
				velocity *= Math.Max (0, 1 - drag * dt);
				transform.position += velocity * dt;
			}
			acceleration = velocityChange = Vector3.zero;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		internal static readonly Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]> ();

		static List<Collider> Colliders ()
		{
			List<Collider> all = new List<Collider> ();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (c is Collider && ((Collider)c).live) all.Add ((Collider)c);
			return all;
		}

		/// <summary>
		/// Moves the bodies, then sends Enter, Stay and Exit for the pairs of overlapping colliders.
		/// </summary>
		internal static void Simulate (float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is Rigidbody && !c.destroyed) ((Rigidbody)c).Simulate (dt);

			List<Collider> all = Colliders ();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || (ra != null && ReferenceEquals (ra, rb))) continue;
					// Overlapping solid colliders only receive messages here and nothing pushes
					// them apart, unlike Unity's solver, which separates them.
					if (Overlap (a.bounds, b.bounds)) now[Key (a, b)] = new[] { a, b };
				}

			foreach (KeyValuePair<long, Collider[]> pair in now)
				Send (pair.Value, contacts.ContainsKey (pair.Key) ? "Stay" : "Enter");
			foreach (KeyValuePair<long, Collider[]> pair in contacts)
				if (!now.ContainsKey (pair.Key) && pair.Value[0].live && pair.Value[1].live) Send (pair.Value, "Exit");
			contacts.Clear ();
			foreach (KeyValuePair<long, Collider[]> pair in now) contacts[pair.Key] = pair.Value;
		}

		static long Key (Collider a, Collider b)
		{
			return a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id;
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, e = a.extents + b.extents;
			return Math.Abs (d.x) <= e.x && Math.Abs (d.y) <= e.y && Math.Abs (d.z) <= e.z;
		}

		static void Send (Collider[] pair, string phase)
		{
			Collider a = pair[0], b = pair[1];
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage ("OnTrigger" + phase, b);
				b.gameObject.SendMessage ("OnTrigger" + phase, a);
				return;
			}
			a.gameObject.SendMessage ("OnCollision" + phase, Between (a, b));
			b.gameObject.SendMessage ("OnCollision" + phase, Between (b, a));
		}

		static Collision Between (Collider self, Collider other)
		{
			Rigidbody mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
			Vector3 v = (mine != null ? mine.velocity : Vector3.zero) - (theirs != null ? theirs.velocity : Vector3.zero);
			return new Collision { gameObject = other.gameObject, collider = other, rigidbody = theirs, relativeVelocity = v };
		}

		/// <summary>
		/// The default mask of -1 includes every layer in this stub, whereas Unity's default skips
		/// the Ignore Raycast layer.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = -1)
		{
			RaycastHit hit;
			return Raycast (new Ray (origin, direction), out hit, distance, layerMask);
		}

		/// <summary>
		/// The nearest collider on the ray within distance; colliders that hold the origin are not hit.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (Collider c in Colliders ()) {
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds box = c.bounds;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = 0;
				bool miss = false;
				for (int i = 0; i < 3; i++) {
					float o = Get (ray.origin, i), d = Get (ray.direction, i), lo = Get (box.min, i), hi = Get (box.max, i);
					if (Math.Abs (d) < 1e-8f) {
						if (o < lo || o > hi) miss = true;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min (far, t2);
				}
				if (miss || near > far || near < 0 || near > distance) continue;
				if (found && near >= hitInfo.distance) continue;
				Vector3 normal = Vector3.zero;
				float sign = -Math.Sign (Get (ray.direction, axis));
				if (axis == 0) normal.x = sign; else if (axis == 1) normal.y = sign; else normal.z = sign;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, normal = normal, distance = near, collider = c };
				found = true;
			}
			return found;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().FindAll (c => {
				Bounds b = c.bounds;
				Vector3 closest = new Vector3 (Math.Clamp (position.x, b.min.x, b.max.x), Math.Clamp (position.y, b.min.y, b.max.y), Math.Clamp (position.z, b.min.z, b.max.z));
				return Vector3.Distance (closest, position) <= radius;
			}).ToArray ();
		}

		static float Get (Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}
}
