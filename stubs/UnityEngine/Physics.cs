// Stand-in for the Unity engine, not Unity's code: box colliders, triggers, rigidbodies and
// raycasts, with axis-aligned boxes around their objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size / 2f; } }
		internal Vector3 max { get { return transform.position + center + size / 2f; } }
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 velocity;

		/// <summary>A force over one fixed step of 0.02 s, on a body of mass 1.</summary>
		public void AddForce (Vector3 force)
		{
			velocity += force * 0.02f;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		/// <summary>The nearest solid box that the ray enters, from outside it.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			// Triggers are skipped here; Unity's Raycast hits triggers by default, since
			// Physics.queriesHitTriggers starts true.
			foreach (BoxCollider box in Engine.Active<BoxCollider> ().Where (b => !b.isTrigger)) {
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				Vector3 normal = new Vector3 ();
				for (int k = 0; k < 3; k++) {
					if (d [k] == 0f) {
						if (origin [k] < box.min [k] || origin [k] > box.max [k])
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (box.min [k] - origin [k]) / d [k], t2 = (box.max [k] - origin [k]) / d [k];
					if (Math.Min (t1, t2) > near) {
						near = Math.Min (t1, t2);
						normal = new Vector3 ();
						normal [k] = -Math.Sign (d [k]);
					}
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near >= 0f && near <= far && near < best) {
					best = near;
					hitInfo = new RaycastHit { point = origin + d * near, normal = normal, collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Moves the bodies, then sends trigger enter and exit for boxes that began or ended overlapping.</summary>
		internal static void Step ()
		{
			// No gravity is applied, unlike a Unity Rigidbody, which uses gravity by default.
			foreach (Rigidbody body in Engine.Active<Rigidbody> ())
				if (body.constraints != RigidbodyConstraints.FreezeAll)
					body.transform.position += body.velocity * Time.deltaTime;
			List<BoxCollider> boxes = Engine.Active<BoxCollider> ();
			var now = new HashSet<(BoxCollider, BoxCollider)> ();
			// Any pair with a trigger sends messages here; Unity also needs a Rigidbody on one of
			// the two.
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes [i].isTrigger || boxes [j].isTrigger) && Overlap (boxes [i], boxes [j]))
						now.Add ((boxes [i], boxes [j]));
			foreach (var pair in now.Except (touching))
				Send (pair, "OnTriggerEnter");
			foreach (var pair in touching.Except (now))
				Send (pair, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			for (int k = 0; k < 3; k++)
				if (a.max [k] < b.min [k] || b.max [k] < a.min [k])
					return false;
			return true;
		}

		static void Send ((BoxCollider a, BoxCollider b) pair, string message)
		{
			foreach (var (to, other) in new [] { pair, (pair.b, pair.a) })
				foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour> ().Where (m => m.isActiveAndEnabled))
					m.Call (message, other);
		}
	}
}
