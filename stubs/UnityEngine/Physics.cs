// Stand-in for the Unity 4 engine's physics, only as much as the scripts rely on: colliders as world boxes
// (spheres and capsules as their bounding box), raycasts, trigger and collision messages, a CharacterController
// that stands on solid colliders and is stopped by them sideways, and Rigidbody velocity, gravity and forces
// (a force acts for one physics step). No solver, no rotation dynamics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	/// <summary>
	/// Carries only the other collider; Unity's Collision also gives contacts and relativeVelocity.
	/// </summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r) return r;
				}
				return null;
			}
		}

		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalExtents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

		internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }

		/// <summary>The world box around the collider: its centre and half size.</summary>
		internal void WorldBox(out Vector3 center, out Vector3 extents)
		{
			center = transform.TransformPoint(LocalCenter);
			Vector3 s = transform.lossyScale;
			Vector3 e = new Vector3(Math.Abs(LocalExtents.x * s.x), Math.Abs(LocalExtents.y * s.y), Math.Abs(LocalExtents.z * s.z));
			Quaternion q = transform.rotation;
			Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward;
			extents = new Vector3(
				Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
				Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
				Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return new Vector3(radius, radius, radius); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); } }
	}

	public class CharacterController : CapsuleCollider
	{
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Unlike Unity's swept capsule, x and z are tried one at a time, and each is undone whole
		/// if it ends inside a solid collider; y is never blocked by anything above, so the flags
		/// never include Above. There is no step offset or slope limit, and no
		/// OnControllerColliderHit message is sent.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			bool blocked = Physics.Slide(this, new Vector3(motion.x, 0f, 0f)) | Physics.Slide(this, new Vector3(0f, 0f, motion.z));
			transform.position += new Vector3(0f, motion.y, 0f);
			isGrounded = motion.y <= 0f && Physics.LandOnTop(this, before.y);
			if (Time.deltaTime > 0f) velocity = (transform.position - before) / Time.deltaTime;
			return (isGrounded ? CollisionFlags.Below : CollisionFlags.None) | (blocked ? CollisionFlags.Sides : CollisionFlags.None);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		/// <summary>
		/// angularDrag, freezeRotation and constraints are only stored; no code here reads them.
		/// </summary>
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		/// <summary>A force acts for one physics step (0.02 s, the engine's default).</summary>
		const float physicsStep = 0.02f;

		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * physicsStep; }
		/// <summary>
		/// Divides by mass rather than by the inertia tensor as Unity does, and the stored angular
		/// velocity never turns the body here.
		/// </summary>
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque / mass * physicsStep; }
	}

	public class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider, bool)> touching = new HashSet<(Collider, Collider, bool)>();

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
			else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
		}

		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance); }

		public static bool Linecast(Vector3 start, Vector3 end)
		{
			return Raycast(start, end - start, out _, Vector3.Distance(start, end));
		}

		/// <summary>The nearest enabled collider on the ray within the distance whose layer is in the mask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.WorldBox(out Vector3 center, out Vector3 ext);
				if (Hit(origin, dir, center, ext, out float t, out Vector3 normal) && t <= best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { collider = c, point = origin + dir * t, normal = normal, distance = t };
				}
			}
			return found;
		}

		/// <summary>Slab test of a ray against a box; a ray that starts inside the box does not hit it.</summary>
		static bool Hit(Vector3 o, Vector3 d, Vector3 center, Vector3 ext, out float tHit, out Vector3 normal)
		{
			float tMin = 0f, tMax = float.MaxValue;
			normal = Vector3.zero;
			tHit = 0f;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, cs = { center.x, center.y, center.z }, es = { ext.x, ext.y, ext.z };
			int axis = -1;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				float lo = cs[i] - es[i], hi = cs[i] + es[i];
				if (os[i] < lo || os[i] > hi) inside = false;
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < lo || os[i] > hi) return false;
					continue;
				}
				float t1 = (lo - os[i]) / ds[i], t2 = (hi - os[i]) / ds[i];
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tMin) { tMin = t1; axis = i; }
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			if (inside || axis < 0) return false;
			float[] n = new float[3];
			n[axis] = ds[axis] > 0 ? -1f : 1f;
			normal = new Vector3(n[0], n[1], n[2]);
			tHit = tMin;
			return true;
		}

		static List<Collider> Colliders()
		{
			return Host.LiveObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}

		static bool Overlap(Collider a, Collider b, float margin)
		{
			a.WorldBox(out Vector3 ca, out Vector3 ea);
			b.WorldBox(out Vector3 cb, out Vector3 eb);
			return Math.Abs(ca.x - cb.x) <= ea.x + eb.x + margin && Math.Abs(ca.y - cb.y) <= ea.y + eb.y + margin
				&& Math.Abs(ca.z - cb.z) <= ea.z + eb.z + margin;
		}

		static bool Solid(Collider self, Collider other)
		{
			return other != self && !other.isTrigger && !Ignored(self, other) && other.gameObject != self.gameObject;
		}

		/// <summary>Moves the collider sideways unless that takes it into a solid collider it was clear of; true when blocked.</summary>
		internal static bool Slide(Collider self, Vector3 motion)
		{
			if (motion == Vector3.zero) return false;
			List<Collider> clear = Colliders().Where(other => Solid(self, other) && !Overlap(self, other, -0.001f)).ToList();
			self.transform.position += motion;
			if (!clear.Any(other => Overlap(self, other, -0.001f))) return false;
			self.transform.position -= motion;
			return true;
		}

		/// <summary>Puts the collider on top of a solid collider it came down onto, or one it overlaps whose top is below
		/// its centre; true when it stands on one.</summary>
		internal static bool LandOnTop(Collider self, float previousY)
		{
			self.WorldBox(out Vector3 c, out Vector3 e);
			float previousBottom = c.y - e.y + (previousY - self.transform.position.y);
			foreach (Collider other in Colliders())
			{
				if (!Solid(self, other) || !Overlap(self, other, 0.001f)) continue;
				other.WorldBox(out Vector3 oc, out Vector3 oe);
				float top = oc.y + oe.y;
				if (previousBottom < top - 0.05f && top > c.y) continue;
				self.transform.position += new Vector3(0f, top - (c.y - e.y), 0f);
				return true;
			}
			return false;
		}

		internal static void Step(float deltaTime)
		{
			foreach (Rigidbody body in Host.LiveObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Rigidbody>()).ToList())
				Move(body, deltaTime);
			SendContacts();
		}

		/// <summary>
		/// Bodies only stop falling on top of a solid collider; unlike Unity, they pass through
		/// colliders sideways and from below and are never pushed apart.
		/// </summary>
		static void Move(Rigidbody body, float deltaTime)
		{
			if (body.isKinematic) return;
			if (body.useGravity) body.velocity += gravity * deltaTime;
			if (body.drag > 0f) body.velocity *= Math.Max(0f, 1f - body.drag * deltaTime);
			float y = body.transform.position.y;
			body.transform.position += body.velocity * deltaTime;
			Collider own = body.GetComponent<Collider>();
			if (own && own.Live && !own.isTrigger && body.velocity.y <= 0f && LandOnTop(own, y))
				body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
		}

		static bool Moving(Collider c) { return c.attachedRigidbody || c is CharacterController; }

		/// <summary>Trigger and collision Enter/Stay/Exit for the pairs that overlap now against the last step.</summary>
		static void SendContacts()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider, bool)> now = new HashSet<(Collider, Collider, bool)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Ignored(a, b)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Unity sends no collision messages between a kinematic body and a static
					// collider, but here any attached rigidbody qualifies, kinematic or not.
					// Collision pairs keep being reported while their boxes overlap, since nothing
					// separates them.
					bool qualifies = trigger ? Moving(a) || Moving(b) : a.attachedRigidbody || b.attachedRigidbody;
					if (qualifies && Overlap(a, b, 0.001f)) now.Add((a, b, trigger));
				}
			foreach (var p in now) Send(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching) if (!now.Contains(p) && p.Item1.Live && p.Item2.Live) Send(p, "Exit");
			touching = now;
		}

		static void Send((Collider a, Collider b, bool trigger) p, string phase)
		{
			if (p.trigger)
			{
				Deliver(p.a, "OnTrigger" + phase, p.b);
				Deliver(p.b, "OnTrigger" + phase, p.a);
			}
			else
			{
				Deliver(p.a, "OnCollision" + phase, new Collision { collider = p.b });
				Deliver(p.b, "OnCollision" + phase, new Collision { collider = p.a });
			}
		}

		static void Deliver(Collider to, string message, object value)
		{
			if (!to) return;
			to.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.attachedRigidbody;
			if (body && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}

		internal static void ResetStandIn()
		{
			ignored.Clear();
			touching = new HashSet<(Collider, Collider, bool)>();
			gravity = new Vector3(0f, -9.81f, 0f);
		}
	}
}
