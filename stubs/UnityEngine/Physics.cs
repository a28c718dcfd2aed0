// Stand-in for Unity's physics (Rigidbody, colliders, PhysicMaterial, Collision): spheres moving against axis-aligned boxes, enough for the ball.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		[NonSerialized] internal Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		// ForceMode.Force: accumulated, applied once in the next physics step as dv = F * dt / m.
		public void AddForce(Vector3 force) { this.force += force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public PhysicMaterial sharedMaterial;
		public PhysicMaterial material { get { return sharedMaterial ?? (sharedMaterial = new PhysicMaterial()); } set { sharedMaterial = value; } }
		internal float Bounciness { get { return (object)sharedMaterial == null ? 0 : sharedMaterial.bounciness; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	// Axis-aligned in world space: position + center, size scaled by lossyScale, rotation ignored.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class PhysicMaterial : Object
	{
		public float bounciness;
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	static class PhysicsWorld
	{
		const float Gravity = 9.8f, TouchSlop = 0.001f;
		static HashSet<(Rigidbody, BoxCollider)> touching = new HashSet<(Rigidbody, BoxCollider)>();

		struct Box { public BoxCollider c; public Vector3 min, max; }
		struct Hit { public Rigidbody body; public BoxCollider box; public ContactPoint point; }

		internal static void Reset() { touching.Clear(); }

		internal static void Step(float dt)
		{
			List<Box> boxes = new List<Box>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject g in EngineHost.objects)
			{
				if (!g.live) continue;
				foreach (Component c in g.components)
				{
					if (c is BoxCollider b && b.enabled)
					{
						Transform t = g.transform;
						Vector3 s = t.lossyScale, mid = t.position + Vector3.Scale(b.center, s), e = Vector3.Scale(b.size, s) * 0.5f;
						e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
						boxes.Add(new Box { c = b, min = mid - e, max = mid + e });
					}
					else if (c is Rigidbody r && !r.isKinematic) bodies.Add(r);
				}
			}
			HashSet<(Rigidbody, BoxCollider)> now = new HashSet<(Rigidbody, BoxCollider)>();
			List<Hit> hits = new List<Hit>();
			foreach (Rigidbody rb in bodies)
			{
				// Forces change the velocity at the start of the step; gravity acts through it, so a flight follows its parabola exactly.
				Vector3 v = rb.velocity;
				if (rb.mass > 0) v += rb.force * (dt / rb.mass);
				rb.force = Vector3.zero;
				float g = rb.useGravity ? Gravity : 0;
				Transform t = rb.transform;
				SphereCollider sphere = rb.go.GetComponent<SphereCollider>();
				if ((object)sphere == null || !sphere.enabled)
				{
					t.position += v * dt + Vector3.down * (g * dt * dt / 2);
					v.y -= g * dt;
					rb.velocity = v;
					continue;
				}
				Vector3 s = t.lossyScale, offset = Vector3.Scale(sphere.center, s), c = t.position + offset;
				float radius = sphere.radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				// Sub-steps of at most a quarter radius, so no thin box is crossed unseen.
				int n = (int)Math.Min(10000, Math.Max(1, Math.Ceiling(v.magnitude * dt / (radius * 0.25f))));
				float h = dt / n;
				for (int i = 0; i < n; i++)
				{
					c += v * h + Vector3.down * (g * h * h / 2);
					v.y -= g * h;
					foreach (Box b in boxes)
					{
						if (b.c.go == rb.go) continue;
						if (!Push(ref c, ref v, radius, b, (sphere.Bounciness + b.c.Bounciness) / 2, out ContactPoint cp)) continue;
						var key = (rb, b.c);
						if (now.Add(key) && !touching.Contains(key))
							hits.Add(new Hit { body = rb, box = b.c, point = cp });
					}
				}
				t.position = c - offset;
				rb.velocity = v;
				// A contact persists while the sphere stays within 1 mm; merely arriving that close is not yet a contact.
				foreach (Box b in boxes)
					if (touching.Contains((rb, b.c)) && (c - Closest(c, b)).sqrMagnitude <= (radius + TouchSlop) * (radius + TouchSlop)) now.Add((rb, b.c));
			}
			touching = now;
			foreach (Hit hit in hits)
			{
				ContactPoint[] contacts = { hit.point };
				Notify(hit.body.go, new Collision { contacts = contacts });
				Notify(hit.box.go, new Collision { contacts = contacts });
			}
		}

		// Collision messages go to every MonoBehaviour of the object, enabled or not (as in Unity).
		static void Notify(GameObject g, Collision collision)
		{
			if (!g.live) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) EngineHost.Send(m, "OnCollisionEnter", collision);
		}

		static Vector3 Closest(Vector3 c, Box b)
		{
			return new Vector3(Mathf.Clamp(c.x, b.min.x, b.max.x), Mathf.Clamp(c.y, b.min.y, b.max.y), Mathf.Clamp(c.z, b.min.z, b.max.z));
		}

		// On overlap: push the sphere out of the box and bounce the normal velocity (below 1 m/s it just stops).
		static bool Push(ref Vector3 c, ref Vector3 v, float radius, Box b, float bounciness, out ContactPoint contact)
		{
			contact = default(ContactPoint);
			Vector3 q = Closest(c, b), d = c - q, n;
			float d2 = d.sqrMagnitude;
			if (d2 >= radius * radius) return false;
			if (d2 > 1e-12f) n = d / (float)Math.Sqrt(d2);
			else
			{
				// Centre inside the box: leave through the face of least penetration.
				float best = float.MaxValue;
				n = Vector3.up;
				for (int i = 0; i < 3; i++)
				{
					Vector3 axis = Vector3.zero;
					axis[i] = 1;
					if (c[i] - b.min[i] < best) { best = c[i] - b.min[i]; n = -axis; }
					if (b.max[i] - c[i] < best) { best = b.max[i] - c[i]; n = axis; }
				}
				q = c + n * best;
			}
			c = q + n * radius;
			float vn = Vector3.Dot(v, n);
			if (vn < 0) v -= n * (vn > -1 ? vn : vn * (1 + bounciness));
			contact.point = q;
			return true;
		}
	}
}
