// Stand-in for the Unity engine's physics, renderer and camera, plain: forces move a body for
// one fixed step, colliders are circles, upright capsules or rectangles in world x/y, and overlaps
// raise the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
		// Half sizes in world units: a circle has x == y and round true; a capsule is a circle drawn
		// along an upright segment of half length Segment.
		internal virtual Vector2 Extents { get { return new Vector2(0, 0); } }
		internal virtual float Segment { get { return 0; } }
		internal virtual bool Round { get { return true; } }
		protected float Scale { get { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector2 Extents { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
		internal override bool Round { get { return false; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector2 Extents { get { return new Vector2(radius * Scale, radius * Scale); } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector2 Extents { get { return new Vector2(radius * Scale, radius * Scale); } }
		internal override float Segment { get { return Math.Max(height / 2 - radius, 0) * Scale; } }
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic;
		Vector3 force;
		public void AddForce(Vector3 force) { this.force += force; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// The upwardsModifier argument is ignored in this stub, unlike Unity, which shifts the
		/// apparent explosion point down by it so the body is lifted.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = transform.position - explosionPosition;
			if (explosionRadius <= 0) { AddForce(d.normalized * explosionForce); return; }
			// The force falls off with distance, to nothing at the radius.
			if (d.magnitude < explosionRadius) AddForce(d.normalized * explosionForce * (1 - d.magnitude / explosionRadius));
		}
		// Moves the body by force / mass (units per second) for the step.
		internal void Step(float dt)
		{
			// No velocity is kept here. The body moves only in the step in which the force was
			// added, unlike Unity, where a force changes the velocity and the body keeps moving
			// afterwards.
			if (!isKinematic && mass > 0) transform.position += force / mass * dt;
			force = Vector3.zero;
		}
	}

	/// <summary>
	/// This holds only the other collider, unlike Unity's Collision, which also gives the contact
	/// points and the relative velocity.
	/// </summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// An orthographic camera: a screen point maps to the world around the camera's position.
	public class Camera : Behaviour
	{
		/// <summary>
		/// This starts at 480, unlike Unity's default of 5. With the 960-pixel screen height, Unit
		/// is 2 * 480 / 960 = 1, so one screen pixel is one world unit.
		/// </summary>
		public float orthographicSize = 480f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get {
				// With no active camera tagged MainCamera, this falls back to the first active
				// camera found, unlike Unity, which gives null.
				Camera first = null;
				foreach (GameObject go in Engine.Objects) {
					if (!go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
		float Unit { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Unit + Screen.width / 2f, (p.y - c.y) / Unit + Screen.height / 2f, p.z - c.z);
		}
	}

	internal static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { touching.Clear(); }

		// A collider's world shape and body, read once a step.
		class Shape
		{
			public Collider c;
			public Vector3 center;
			public Vector2 ext;
			public float seg;
			public bool round;
			public Rigidbody body;
		}

		static bool Overlap(Shape a, Shape b)
		{
			float dx = Math.Abs(a.center.x - b.center.x), dy = Math.Max(Math.Abs(a.center.y - b.center.y) - a.seg - b.seg, 0);
			if (a.round && b.round) return dx * dx + dy * dy < (a.ext.x + b.ext.x) * (a.ext.x + b.ext.x);
			if (!a.round && !b.round) return dx < a.ext.x + b.ext.x && dy < a.ext.y + b.ext.y;
			Vector2 box = a.round ? b.ext : a.ext;
			float r = a.round ? a.ext.x : b.ext.x;
			float nx = Math.Max(dx - box.x, 0), ny = Math.Max(dy - box.y, 0);
			return nx * nx + ny * ny < r * r;
		}

		internal static void Step(List<GameObject> world, float dt)
		{
			List<Shape> shapes = new List<Shape>();
			foreach (GameObject go in world.ToArray()) {
				if (!go.activeInHierarchy) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null) body.Step(dt);
			}
			foreach (GameObject go in world.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>()) {
					if (c.enabled) shapes.Add(new Shape { c = c, center = c.transform.position, ext = c.Extents, seg = c.Segment, round = c.Round, body = c.attachedRigidbody });
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<Action> messages = new List<Action>();
			for (int i = 0; i < shapes.Count; i++) {
				for (int j = i + 1; j < shapes.Count; j++) {
					Shape sa = shapes[i], sb = shapes[j];
					if (sa.body == sb.body || !Overlap(sa, sb)) continue;
					Collider a = sa.c, b = sb.c;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool trigger = a.isTrigger || b.isTrigger;
					bool entered = !touching.Contains(pair);
					if (trigger) {
						string m = entered ? "OnTriggerEnter" : "OnTriggerStay";
						messages.Add(() => Tell(a, m, b));
						messages.Add(() => Tell(b, m, a));
					}
					else if (entered) {
						// Only OnCollisionEnter is raised, unlike Unity, which also sends
						// OnCollisionStay while the colliders touch and OnCollisionExit when they
						// part.
						messages.Add(() => Tell(a, "OnCollisionEnter", new Collision { collider = b }));
						messages.Add(() => Tell(b, "OnCollisionEnter", new Collision { collider = a }));
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching) {
				Collider a = pair.Key, b = pair.Value;
				if (now.Contains(pair) || a == null || b == null || !a.enabled || !b.enabled) continue;
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !(a.isTrigger || b.isTrigger)) continue;
				messages.Add(() => Tell(a, "OnTriggerExit", b));
				messages.Add(() => Tell(b, "OnTriggerExit", a));
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Action m in messages) m();
		}

		// To the collider's object, and to its body's object when that is another one.
		static void Tell(Collider c, string message, object arg)
		{
			if (c == null) return;
			Engine.Send(c.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = c.attachedRigidbody;
			if (r != null && r.gameObject != c.gameObject) Engine.Send(r.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
