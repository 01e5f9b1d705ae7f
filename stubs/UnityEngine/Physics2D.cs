// Stand-in for Unity's 2D physics: bodies with gravity and forces, circle, box and edge colliders in
// world space with their objects' scale, trigger overlaps, and circles bouncing off edges.
namespace UnityEngine
{
	/// <summary>
	/// Holds 2D body and collider data. Overlaps are tested from world centres and scaled sizes,
	/// and edges push circles back out.
	/// </summary>
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;

		/// <summary>
		/// Mass is taken as 1 here and the velocity changes at once, while Unity divides the force
		/// by mass and applies it in its next physics step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
		internal Vector2 center => transform.TransformPoint(offset);

		internal bool Overlaps(Collider2D other)
		{
			if (this is CircleCollider2D a && other is CircleCollider2D b)
				return (a.center - b.center).magnitude < a.worldRadius + b.worldRadius;
			if (this is BoxCollider2D p && other is BoxCollider2D q)
				return Mathf.Abs(p.center.x - q.center.x) < p.half.x + q.half.x && Mathf.Abs(p.center.y - q.center.y) < p.half.y + q.half.y;
			CircleCollider2D circle = this as CircleCollider2D ?? other as CircleCollider2D;
			BoxCollider2D box = this as BoxCollider2D ?? other as BoxCollider2D;
			if (circle == null || box == null) return false;
			Vector2 d = circle.center - box.center;
			Vector2 nearest = new Vector2(Mathf.Clamp(d.x, -box.half.x, box.half.x), Mathf.Clamp(d.y, -box.half.y, box.half.y));
			return (d - nearest).magnitude < circle.worldRadius;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float worldRadius => radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 half => new Vector2(size.x * Mathf.Abs(transform.lossyScale.x), size.y * Mathf.Abs(transform.lossyScale.y)) / 2;
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		// The ball is kept on the side of each segment that it came from, so a fast one cannot pass through.
		internal void Bounce(Rigidbody2D body, CircleCollider2D circle, Vector2 from)
		{
			for (int i = 0; i + 1 < points.Length; i++)
			{
				Vector2 a = transform.TransformPoint(points[i]), b = transform.TransformPoint(points[i + 1]);
				Vector2 ab = b - a, c = circle.center;
				Vector2 n = new Vector2(-ab.y, ab.x).normalized;
				if (Vector2.Dot(from - a, n) < 0) n = -n;
				float t = Vector2.Dot(c - a, ab) / Mathf.Max(Vector2.Dot(ab, ab), 1e-6f);
				float dist = Vector2.Dot(c - a, n), r = circle.worldRadius;
				if (t < 0 || t > 1 || dist >= r) continue;
				float vn = Vector2.Dot(body.velocity, n);
				if (vn < 0) body.velocity -= 2 * vn * n;
				body.transform.position += (Vector3)(n * (r - dist));
			}
		}
	}
}
