// Stand-in for the engine's 2D physics: box and polygon colliders, point queries, and bodies that
// fall under gravity, take forces and enter triggers; there are no collisions or joints.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	public abstract class Collider2D : Component {
		public bool isTrigger;

		public abstract bool OverlapPoint (Vector2 point);
		public abstract Bounds bounds { get; }
	}

	/// <summary>
	/// The box sits at the object's position and scale; it does not turn.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		public override Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				Vector3 extent = Vector3.Scale(new Vector3(size.x, size.y, 0), scale);
				return new Bounds(transform.position + Vector3.Scale(offset, scale), new Vector3(Math.Abs(extent.x), Math.Abs(extent.y), 0));
			}
		}

		public override bool OverlapPoint (Vector2 point) {
			Bounds box = bounds;
			return Math.Abs(point.x - box.center.x) <= box.size.x / 2 && Math.Abs(point.y - box.center.y) <= box.size.y / 2;
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = new Vector2[0];

		public override Bounds bounds {
			get {
				Vector2[] corners = Array.ConvertAll(points, p => (Vector2)transform.TransformPoint(p));
				float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
				foreach (Vector2 c in corners) {
					minX = Math.Min(minX, c.x); minY = Math.Min(minY, c.y);
					maxX = Math.Max(maxX, c.x); maxY = Math.Max(maxY, c.y);
				}
				return new Bounds(new Vector3((minX + maxX) / 2, (minY + maxY) / 2, transform.position.z), new Vector3(maxX - minX, maxY - minY, 0));
			}
		}

		public override bool OverlapPoint (Vector2 point) {
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++) {
				Vector2 a = transform.TransformPoint(points[i]), b = transform.TransformPoint(points[j]);
				if ((a.y > point.y) != (b.y > point.y) && point.x < (b.x - a.x) * (point.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
			}
			return inside;
		}
	}

	public static class Physics2D {
		/// <summary>
		/// The active collider that holds the point, the nearest (lowest z) where several do.
		/// </summary>
		public static Collider2D OverlapPoint (Vector2 point) {
			Collider2D nearest = null;
			foreach (Collider2D collider in Colliders()) {
				if (collider.OverlapPoint(point) && (nearest == null || collider.transform.position.z < nearest.transform.position.z)) nearest = collider;
			}
			return nearest;
		}

		internal static List<Collider2D> Colliders () {
			var colliders = new List<Collider2D>();
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) colliders.AddRange(go.components.FindAll(c => c is Collider2D).ConvertAll(c => (Collider2D)c));
			}
			return colliders;
		}
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public float mass = 1;
		public float gravityScale = 1;
		public Vector2 velocity;
		Vector2 force;
		readonly List<Collider2D> inside = new List<Collider2D>();

		/// <summary>
		/// A kinematic body takes no force.
		/// </summary>
		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			if (isKinematic) return;
			if (mode == ForceMode2D.Impulse) velocity += force / mass;
			else this.force += force;
		}

		/// <summary>
		/// A kinematic body stands still, active or not: its velocity is cleared.
		/// </summary>
		internal static void Simulate (float dt) {
			List<Collider2D> colliders = Physics2D.Colliders();
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null) continue;
				if (body.isKinematic) body.velocity = new Vector2(0, 0);
				else if (go.activeInHierarchy) body.Step(dt, colliders);
			}
		}

		/// <summary>
		/// Gravity and the forces change the velocity, which moves the body; a trigger the body's
		/// position enters hears OnTriggerEnter2D once per entry, and so does the body.
		/// </summary>
		void Step (float dt, List<Collider2D> colliders) {
			velocity += (new Vector2(0, -9.81f * gravityScale) + force / mass) * dt;
			force = new Vector2(0, 0);
			transform.position = transform.position + (Vector3)(velocity * dt);
			foreach (Collider2D trigger in colliders) {
				if (!trigger.isTrigger || trigger.gameObject == gameObject) continue;
				if (!trigger.OverlapPoint(transform.position)) {
					inside.Remove(trigger);
				} else if (!inside.Contains(trigger)) {
					inside.Add(trigger);
					Engine.Broadcast(trigger.gameObject, "OnTriggerEnter2D", GetComponent<Collider2D>());
					Engine.Broadcast(gameObject, "OnTriggerEnter2D", trigger);
				}
			}
		}
	}

	public struct JointMotor2D {
		public float motorSpeed;
	}

	public class WheelJoint2D : Component {
		public JointMotor2D motor;
	}
}
