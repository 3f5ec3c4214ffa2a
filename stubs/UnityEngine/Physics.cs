// stands in for the Unity engine: 2D physics as plain boxes, no collision response
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
	}

	public class Rigidbody2D : Component {
		//moves the transform every frame
		public Vector2 velocity;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1) {
			List<Collider2D> hits = new List<Collider2D>();
			foreach (BoxCollider2D box in Boxes(layerMask)) {
				Vector2 c = box.transform.position, h = box.size / 2;
				Vector2 closest = new Vector2(Math.Max(c.x - h.x, Math.Min(c.x + h.x, point.x)), Math.Max(c.y - h.y, Math.Min(c.y + h.y, point.y)));
				if ((closest - point).magnitude < radius) hits.Add(box);
			}
			return hits.ToArray();
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			Collider2D[] hits = OverlapCircleAll(point, radius, layerMask);
			return hits.Length > 0 ? hits[0] : null;
		}

		//the nearest box along the ray
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			// Only the collider is filled in; Unity also gives the hit point, normal, distance and
			// fraction.
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction / direction.magnitude;
			foreach (BoxCollider2D box in Boxes(layerMask)) {
				Vector2 c = box.transform.position, h = box.size / 2;
				float enter = 0, exit = distance;
				if (Slab(origin.x, d.x, c.x - h.x, c.x + h.x, ref enter, ref exit) && Slab(origin.y, d.y, c.y - h.y, c.y + h.y, ref enter, ref exit)) {
					distance = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float d, float min, float max, ref float enter, ref float exit) {
			if (d == 0) return origin >= min && origin <= max;
			float t1 = (min - origin) / d, t2 = (max - origin) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static List<BoxCollider2D> Boxes(int layerMask) {
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (BoxCollider2D box in Object.FindObjectsOfType(typeof(BoxCollider2D))) {
				if (box.enabled && (layerMask & 1 << box.gameObject.layer) != 0) boxes.Add(box);
			}
			return boxes;
		}
	}
}
