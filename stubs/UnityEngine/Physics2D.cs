// Stand-in for Unity's 2D physics: bodies move by velocity and gravity each fixed step, and
// overlapping colliders get trigger or collision messages (enter, stay, exit). There is no
// collision response. Unity itself cannot be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D r = t.gameObject.GetComponent<Rigidbody2D>();
					if (r) return r;
				}
				return null;
			}
		}

		internal Vector2 center { get { return (Vector2)(transform.position + Vector3.Scale(transform.lossyScale, offset)); } }

		internal override void EnabledChanged(bool on) { }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal Vector2 half
		{
			get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		internal static void Clear() { touching.Clear(); }

		internal static void Step()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy) {
					Rigidbody2D body = go.GetComponent<Rigidbody2D>();
					if (body) {
						if (!body.isKinematic)
							body.velocity = body.velocity + gravity * (body.gravityScale * Time.fixedDeltaTime);
						// Only position changes here: the stub has no rotation, mass or drag,
						// unlike Unity's Rigidbody2D.
						go.transform.position = go.transform.position + (Vector3)(body.velocity * Time.fixedDeltaTime);
					}
					foreach (Collider2D c in go.GetComponents<Collider2D>())
						if (c.enabled) colliders.Add(c);
				}
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			Rigidbody2D[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((bodies[i] || bodies[j]) && colliders[i].go != colliders[j].go && Overlap(colliders[i], colliders[j]))
						now.Add(Tuple.Create(colliders[i], colliders[j]));
			foreach (Tuple<Collider2D, Collider2D> pair in now)
				Notify(pair, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (Tuple<Collider2D, Collider2D> pair in touching)
				if (!now.Contains(pair))
					Notify(pair, "Exit");
			touching = now;
		}

		// Trigger contacts send the other collider; collisions send a Collision2D (no Stay).
		static void Notify(Tuple<Collider2D, Collider2D> pair, string phase)
		{
			bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
			if (!trigger && phase == "Stay")
				return;
			Send(pair.Item1, pair.Item2, trigger, phase);
			Send(pair.Item2, pair.Item1, trigger, phase);
		}

		static void Send(Collider2D to, Collider2D other, bool trigger, string phase)
		{
			if (to.destroyed || to.go.destroyed)
				return;
			object arg = trigger ? (object)other : new Collision2D { collider = other };
			Engine.Send(to.go, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D && b is CircleCollider2D) {
				float r = ((CircleCollider2D)a).worldRadius + ((CircleCollider2D)b).worldRadius;
				Vector2 d = a.center - b.center;
				return d.x * d.x + d.y * d.y < r * r;
			}
			// Only circles and boxes are handled, and any collider that is not a circle is treated
			// as a box. Unity supports more shapes.
			if (a is CircleCollider2D)
				return BoxCircle((BoxCollider2D)b, (CircleCollider2D)a);
			if (b is CircleCollider2D)
				return BoxCircle((BoxCollider2D)a, (CircleCollider2D)b);
			Vector2 ha = ((BoxCollider2D)a).half, hb = ((BoxCollider2D)b).half;
			Vector2 ca = a.center, cb = b.center;
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
		}

		static bool BoxCircle(BoxCollider2D box, CircleCollider2D circle)
		{
			Vector2 c = box.center, h = box.half, p = circle.center;
			float dx = p.x - Math.Max(c.x - h.x, Math.Min(p.x, c.x + h.x));
			float dy = p.y - Math.Max(c.y - h.y, Math.Min(p.y, c.y + h.y));
			float r = circle.worldRadius;
			return dx * dx + dy * dy < r * r;
		}
	}
}
