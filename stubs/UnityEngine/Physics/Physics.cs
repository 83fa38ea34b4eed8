// Stand-in for the Unity engine: colliders, rigidbodies and ray casts against the colliders' shapes (no forces or collisions are simulated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public bool isTrigger { get; set; }

		/// <summary>The world-space box around the collider.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>Distance along the ray to the collider's surface, or -1 when the ray misses.</summary>
		internal virtual float raycast(Ray ray, float maxDistance)
		{
			// A collider type that does not override this, such as CharacterController, is never
			// hit by Physics.Raycast; Unity casts against every collider's shape.
			return -1f;
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] private Vector3 m_Center;
		[SerializeField] private Vector3 m_Size = Vector3.one;

		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		public override Bounds bounds
		{
			get
			{
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 half = m_Size * 0.5f;
				Bounds b = new Bounds(m.MultiplyPoint3x4(m_Center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = m_Center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
					b.Encapsulate(m.MultiplyPoint3x4(corner));
				}
				return b;
			}
		}

		/// <summary>Slab test in the box's local space.</summary>
		internal override float raycast(Ray ray, float maxDistance)
		{
			Matrix4x4 toLocal = transform.worldToLocalMatrix;
			Vector3 o = toLocal.MultiplyPoint3x4(ray.origin);
			Vector3 far = toLocal.MultiplyPoint3x4(ray.origin + ray.direction * maxDistance);
			Vector3 d = far - o;
			Vector3 min = m_Center - m_Size * 0.5f, max = m_Center + m_Size * 0.5f;
			float tmin = 0f, tmax = 1f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return -1f;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2)
				{
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return -1f;
			}
			// An origin inside the box keeps tmin at 0, a hit at distance 0, whereas Unity's
			// Raycast does not detect a collider that contains the origin. An infinite maxDistance
			// makes d infinite or NaN and the result NaN, which fails the caller's d >= 0 test, so
			// nothing is hit; Unity accepts an infinite distance.
			return tmin * maxDistance;
		}
	}

	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	/// <summary>Moves its transform as asked; nothing blocks it, since no other bodies are simulated.</summary>
	public class CharacterController : Collider
	{
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on an active GameObject in layerMask that the ray meets within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			float best = float.MaxValue;
			foreach (Object o in Host.findObjects(typeof(Collider), false))
			{
				Collider c = (Collider)o;
				if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				float d = c.raycast(ray, maxDistance);
				if (d >= 0f && d < best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }

		/// <summary>The collider's outline in world space (x, y).</summary>
		internal virtual Vector2[] worldPolygon()
		{
			// A type without an override has no outline, so it never contains a point and
			// Physics2D.Raycast never hits it; Unity tests every collider's shape.
			return new Vector2[0];
		}

		/// <summary>True when the world point lies inside the collider's shape.</summary>
		public bool OverlapPoint(Vector2 point)
		{
			Vector2[] poly = worldPolygon();
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
			{
				if (((poly[i].y > point.y) != (poly[j].y > point.y)) && (point.x < (poly[j].x - poly[i].x) * (point.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)) inside = !inside;
			}
			return inside;
		}

		protected Vector2[] toWorld(Vector2[] local)
		{
			Matrix4x4 m = transform.localToWorldMatrix;
			Vector2[] result = new Vector2[local.Length];
			for (int i = 0; i < local.Length; i++) result[i] = m.MultiplyPoint3x4(local[i] + offset);
			return result;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		[SerializeField] private Vector2 m_Size = Vector2.one;

		public Vector2 size { get { return m_Size; } set { m_Size = value; } }

		internal override Vector2[] worldPolygon()
		{
			Vector2 h = m_Size * 0.5f;
			return toWorld(new Vector2[] { new Vector2(-h.x, -h.y), new Vector2(-h.x, h.y), new Vector2(h.x, h.y), new Vector2(h.x, -h.y) });
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		[SerializeField] private List<Vector2[]> m_Paths = new List<Vector2[]> { new Vector2[0] };

		internal override Vector2[] worldPolygon()
		{
			// Only the first path is used; Unity's PolygonCollider2D covers all of its paths.
			return toWorld(m_Paths[0]);
		}
	}

	[Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezeRotation = 4,
		FreezePosition = 3,
		FreezeAll = 7
	}

	public sealed class Rigidbody2D : Component
	{
		public float mass { get; set; } = 1f;
		public float gravityScale { get; set; } = 1f;
		public RigidbodyConstraints2D constraints { get; set; }
	}

	public class Collision2D
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// The first enabled 2D collider in layerMask that the ray (in the x/y plane) meets within distance. A ray with no x/y
		/// direction (a camera looking down z) hits the collider that contains its origin.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestDistance = float.MaxValue;
			bool point = direction.sqrMagnitude < 1e-12f;
			Vector2 dir = point ? Vector2.zero : direction.normalized;
			foreach (Object o in Host.findObjects(typeof(Collider2D), false))
			{
				Collider2D c = (Collider2D)o;
				if (!c.isActiveAndEnabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				float d = -1f;
				if (c.OverlapPoint(origin)) d = 0f;
				else if (!point) d = segmentHit(c.worldPolygon(), origin, dir, distance);
				if (d >= 0f && d < bestDistance)
				{
					bestDistance = d;
					best = new RaycastHit2D { collider = c, distance = d, point = origin + dir * d };
				}
			}
			return best;
		}

		private static float segmentHit(Vector2[] poly, Vector2 origin, Vector2 dir, float distance)
		{
			float best = -1f;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
			{
				Vector2 a = poly[j], b = poly[i];
				Vector2 e = b - a;
				float denom = dir.x * e.y - dir.y * e.x;
				if (Math.Abs(denom) < 1e-9f) continue;
				Vector2 ao = a - origin;
				float t = (ao.x * e.y - ao.y * e.x) / denom;
				float u = (ao.x * dir.y - ao.y * dir.x) / denom;
				if (t >= 0f && t <= distance && u >= 0f && u <= 1f && (best < 0f || t < best)) best = t;
			}
			return best;
		}
	}
}
