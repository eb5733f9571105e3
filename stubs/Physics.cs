// Stand-in for the Unity engine (UnityEngine): camera, colliders, raycasts, 2D triggers and
// Rigidbody2D gravity, as plain 2D geometry (screen points are world points; no collision response).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (Camera c in Host.Active<Camera> ())
					if (c.enabled && c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position) { return new Ray (new Vector3 (position.x, position.y, -1000f), new Vector3 (0, 0, 1)); }
	}

	/// <summary>A box or circle around its object's world position (rotation is not applied).</summary>
	public abstract class ColliderShape : Behaviour
	{
		internal abstract Vector3 Offset { get; }
		internal virtual float Radius { get { return -1f; } }
		internal virtual Vector2 Half { get { return Vector2.zero; } }

		internal Vector3 WorldCenter () { return transform.TransformPoint (Offset); }

		internal Vector2 Scale {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector2 (Math.Abs (s.x), Math.Abs (s.y));
			}
		}

		internal bool Contains (Vector2 p)
		{
			Vector2 c = WorldCenter ();
			if (Radius >= 0)
				return Vector2.Distance (c, p) <= Radius;
			return Math.Abs (p.x - c.x) <= Half.x && Math.Abs (p.y - c.y) <= Half.y;
		}

		internal bool Overlaps (ColliderShape o)
		{
			if (Radius < 0 && o.Radius >= 0)
				return o.Overlaps (this);
			Vector2 a = WorldCenter (), b = o.WorldCenter ();
			if (Radius >= 0 && o.Radius >= 0)
				return Vector2.Distance (a, b) < Radius + o.Radius;
			if (Radius >= 0) {
				var near = new Vector2 (Math.Max (b.x - o.Half.x, Math.Min (a.x, b.x + o.Half.x)), Math.Max (b.y - o.Half.y, Math.Min (a.y, b.y + o.Half.y)));
				return Vector2.Distance (a, near) < Radius;
			}
			return Math.Abs (a.x - b.x) < Half.x + o.Half.x && Math.Abs (a.y - b.y) < Half.y + o.Half.y;
		}
	}

	public class Collider : ColliderShape
	{
		internal override Vector3 Offset { get { return Vector3.zero; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Offset { get { return center; } }
		internal override Vector2 Half { get { return new Vector2 (size.x * Scale.x / 2, size.y * Scale.y / 2); } }
	}

	public class Collider2D : ColliderShape
	{
		public bool isTrigger;
		public Vector2 offset;
		internal override Vector3 Offset { get { return offset; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2 Half { get { return new Vector2 (size.x * Scale.x / 2, size.y * Scale.y / 2); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius * Math.Max (Scale.x, Scale.y); } }
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public Vector2 velocity;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider under the point (smallest z), honouring the layer mask.</summary>
		internal static ColliderShape Hit (Vector3 point, int layerMask, bool any2D)
		{
			ColliderShape best = null;
			float z = float.MaxValue;
			foreach (ColliderShape c in Host.Active<ColliderShape> ())
				if (c.enabled && (any2D || c is Collider) && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains (point) && c.WorldCenter ().z < z) {
					z = c.WorldCenter ().z;
					best = c;
				}
			return best;
		}

		/// <summary>
		/// maxDistance is ignored here, unlike Unity, which misses colliders beyond it; the hit is
		/// the collider under the ray's x and y with the smallest centre z, not the first surface
		/// along the ray.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			var c = (Collider)Hit (ray.origin, layerMask, false);
			hitInfo = new RaycastHit { collider = c, point = c == null ? Vector3.zero : new Vector3 (ray.origin.x, ray.origin.y, c.WorldCenter ().z) };
			return c != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray, out hitInfo, Mathf.Infinity, ~0); }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();

		/// <summary>Gravity on each Rigidbody2D, then OnTriggerEnter2D once for each new overlap where one side is a trigger.</summary>
		internal static void Step (float dt)
		{
			foreach (Rigidbody2D rb in Host.Active<Rigidbody2D> ()) {
				rb.velocity = rb.velocity + gravity * (rb.gravityScale * dt);
				rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
			}
			List<Collider2D> all = Host.Active<Collider2D> ().FindAll (c => c.enabled);
			var now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all [i], b = all [j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps (b))
						continue;
					var key = Tuple.Create (a, b);
					now.Add (key);
					// Only OnTriggerEnter2D is sent: a pair that stops overlapping just drops out
					// of touching, with no OnTriggerExit2D or OnTriggerStay2D as Unity would send.
					if (touching.Contains (key))
						continue;
					foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour> ())
						Host.Send (m, "OnTriggerEnter2D", b);
					foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour> ())
						Host.Send (m, "OnTriggerEnter2D", a);
				}
			touching.Clear ();
			touching.UnionWith (now);
		}
	}
}
