// Stands in for UnityEngine's 2D physics queries: Collider2D/BoxCollider2D (axis-aligned boxes from the transform)
// and Physics2D.Raycast/OverlapPoint over the active colliders of the scene. No simulation.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public virtual Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.zero);
        public bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // The box stays axis-aligned with rotation ignored, so a rotated collider gets the
                // same bounds as an unrotated one, while Unity's bounds enclose the rotated box.
                // Through these bounds, OverlapPoint and Raycast test this unrotated box.
                return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public Vector2 centroid { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static bool queriesHitTriggers { get; set; } = true;

        static bool InMask(Collider2D c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
                if (InMask(c, layerMask) && (queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point)) return c;
            return null;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            Vector2 d = direction.normalized;
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!InMask(c, layerMask) || (!queriesHitTriggers && c.isTrigger)) continue;
                var b = c.bounds;
                float t;
                if (d == Vector2.zero) { if (!c.OverlapPoint(origin)) continue; t = 0f; }
                else if (!Slab(origin, d, b, out t) || t > distance) continue;
                if (t < bestT)
                {
                    bestT = t;
                    // The normal is always the reversed ray direction. Unity instead gives the
                    // normal of the surface that was hit.
                    best = new RaycastHit2D { collider = c, point = origin + d * t, distance = t, fraction = float.IsInfinity(distance) ? 0f : t / distance, centroid = origin + d * t, normal = -d };
                }
            }
            return best;
        }

        static bool Slab(Vector2 o, Vector2 d, Bounds b, out float t)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float oi = o[i], di = d[i], lo = b.min[i], hi = b.max[i];
                if (Math.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) { t = 0f; return false; } continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) { t = 0f; return false; }
            }
            t = tmin;
            return true;
        }
    }
}
