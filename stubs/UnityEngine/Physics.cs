// Stand-in for the UnityEngine engine's 2D physics (not the engine itself): bodies under gravity
// and forces, box triggers that report enter and stay, and ray casts on layers. No joints and no
// collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public float angularVelocity;

		/// <summary>
		/// Adds force / mass over one physics step to the velocity.
		/// </summary>
		public void AddForce (Vector2 force) {
			velocity = velocity + force * (Engine.frameTime / mass);
		}

		public void AddTorque (float torque) {
			angularVelocity += torque * Engine.frameTime / mass;
		}
	}

	public class Collider : Behaviour {
	}

	public class Collider2D : Behaviour {

		internal virtual Vector2 Size { get { return new Vector2(1, 1); } }
		internal virtual Vector2 Offset { get { return new Vector2(0, 0); } }
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Vector2 Size { get { return size; } }
		internal override Vector2 Offset { get { return offset; } }
	}

	public class HingeJoint2D : Behaviour {
	}

	public struct RaycastHit2D {

		public Collider2D collider;

		public Transform transform { get { return collider.transform; } }

		public static implicit operator bool (RaycastHit2D hit) {
			return hit.collider;
		}
	}

	public static class LayerMask {

		public static int NameToLayer (string layerName) {
			return layerName == "Tapable" ? 8 : layerName == "Default" ? 0 : -1;
		}
	}

	public static class Physics2D {

		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		/// <summary>
		/// Moves the bodies, then sends OnTriggerEnter2D to both sides of a pair of boxes that start to
		/// overlap and OnTriggerStay2D to both sides of a pair that stays overlapping.
		/// </summary>
		internal static void Step (float dt) {
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.velocity.y += -9.81f * body.gravityScale * dt;
				body.transform.position += (Vector3)body.velocity * dt;
				body.transform.rotation.angle += body.angularVelocity * dt;
			}
			List<Collider2D> boxes = Colliders(~0);
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
						now.Add(Tuple.Create(boxes[i], boxes[j]));
			foreach (var pair in now) {
				string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				if (Active(pair.Item1) && Active(pair.Item2)) Engine.Send(pair.Item1.gameObject, message, pair.Item2);
				if (Active(pair.Item1) && Active(pair.Item2)) Engine.Send(pair.Item2.gameObject, message, pair.Item1);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>
		/// The first box on a masked layer that the segment touches; a start inside counts.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D box in Colliders(layerMask)) {
				Vector2 min, max;
				Bounds(box, out min, out max);
				float enter = 0, exit = distance;
				if (Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit)
					&& Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit) && enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		static bool Slab (float start, float dir, float min, float max, ref float enter, ref float exit) {
			if (Math.Abs(dir) < 1e-6f) return start >= min && start <= max;
			float t1 = (min - start) / dir, t2 = (max - start) / dir;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static List<Collider2D> Colliders (int layerMask) {
			var boxes = new List<Collider2D>();
			foreach (Collider2D box in Object.FindObjectsOfType<Collider2D>())
				if (box.enabled && (layerMask & (1 << box.gameObject.layer)) != 0) boxes.Add(box);
			return boxes;
		}

		static bool Active (Collider2D box) {
			return box && box.enabled && box.gameObject.activeInHierarchy;
		}

		static void Bounds (Collider2D box, out Vector2 min, out Vector2 max) {
			Vector3 centre = box.transform.position + (Vector3)box.Offset;
			Vector2 size = box.Size;
			min = new Vector2(centre.x - size.x / 2, centre.y - size.y / 2);
			max = new Vector2(centre.x + size.x / 2, centre.y + size.y / 2);
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector2 aMin, aMax, bMin, bMax;
			Bounds(a, out aMin, out aMax);
			Bounds(b, out bMin, out bMax);
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
		}
	}
}
