// Stand-in for Unity's 2D and 3D physics: colliders with bounds from their transform, a
// rigidbody the engine integrates, casts, and the messages Engine sends for contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics with axis-aligned boxes. A 2D collider's bounds are its local
    /// corners, shifted by offset and moved into the world, then boxed again. Casts clip a segment
    /// against those boxes and sort the hits by distance. Rigidbodies keep a velocity that AddForce
    /// changes, and contact tests go through Engine.Touching.
    /// </summary>
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        // The local shape's corners; the bounds are their box in the world.
        internal virtual Vector2[] LocalCorners()
        {
            return new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) };
        }

        public Bounds bounds
        {
            get
            {
                Vector2[] corners = LocalCorners();
                Vector2 lo = corners[0];
                Vector2 hi = corners[1];
                float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
                foreach (Vector2 p in new[] { lo, new Vector2(hi.x, lo.y), hi, new Vector2(lo.x, hi.y) })
                {
                    Vector3 w = transform.TransformPoint(new Vector3(p.x + offset.x, p.y + offset.y, 0));
                    minX = Math.Min(minX, w.x);
                    minY = Math.Min(minY, w.y);
                    maxX = Math.Max(maxX, w.x);
                    maxY = Math.Max(maxY, w.y);
                }
                return new Bounds(new Vector3((minX + maxX) / 2, (minY + maxY) / 2, 0), new Vector3(maxX - minX, maxY - minY, 0));
            }
        }

        /// <summary>
        /// This tests only the axis-aligned world bounds, so a point outside a rotated or polygon
        /// collider's real shape can still count as inside. Unity tests the collider's actual
        /// shape.
        /// </summary>
        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }

        public bool IsTouching(Collider2D other)
        {
            return other != null && isActiveAndEnabled && other.isActiveAndEnabled && Engine.Touching(this, other);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2[] LocalCorners()
        {
            Vector2 h = size * 0.5f;
            return new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, h.y) };
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        /// <summary>
        /// This reduces the polygon to the box around its extreme points, so every query here
        /// treats it as that box. Unity uses the polygon itself.
        /// </summary>
        internal override Vector2[] LocalCorners()
        {
            return new[] { new Vector2(points.Min(p => p.x), points.Min(p => p.y)), new Vector2(points.Max(p => p.x), points.Max(p => p.y)) };
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;
        internal bool sleeping;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            sleeping = false;
            float m = mass > 0 ? mass : 1f;
            velocity += mode == ForceMode2D.Impulse ? force / m : force * (Time.fixedDeltaTime / m);
        }

        public void Sleep() { sleeping = true; velocity = Vector2.zero; }
        public void WakeUp() { sleeping = false; }
    }

    public class Collision2D
    {
        readonly Collider2D other;

        public Collision2D(Collider2D other)
        {
            this.other = other;
        }

        public Collider2D collider { get { return other; } }
        public GameObject gameObject { get { return other.gameObject; } }
        public Transform transform { get { return other.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;

        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static bool queriesHitTriggers = true;
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // Every collider the segment crosses, nearest first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 end = origin + direction.normalized * distance;
            return Cast(origin, end).ToArray();
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            return Cast(start, end).FirstOrDefault();
        }

        /// <summary>
        /// Hits are found against each collider's bounds box rather than its shape, unlike Unity's
        /// casts, which test the real geometry.
        /// </summary>
        static List<RaycastHit2D> Cast(Vector2 start, Vector2 end)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            Vector2 d = end - start;
            foreach (Collider2D c in Engine.All<Collider2D>())
            {
                if (c.isTrigger && !queriesHitTriggers)
                {
                    continue;
                }
                Bounds b = c.bounds;
                float t0 = 0f;
                float t1 = 1f;
                if (Clip(start.x, d.x, b.min.x, b.max.x, ref t0, ref t1) && Clip(start.y, d.y, b.min.y, b.max.y, ref t0, ref t1))
                {
                    hits.Add(new RaycastHit2D { collider = c, point = start + d * t0, distance = d.magnitude * t0 });
                }
            }
            return hits.OrderBy(h => h.distance).ToList();
        }

        static bool Clip(float p, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-7f)
            {
                return p >= min && p <= max;
            }
            float a = (min - p) / d;
            float b = (max - p) / d;
            if (a > b)
            {
                float swap = a;
                a = b;
                b = swap;
            }
            t0 = Math.Max(t0, a);
            t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }

    public static class LayerMask
    {
        static readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string> { "Default" };

        /// <summary>
        /// An unknown name is added here and given the next index, while Unity returns -1 for a
        /// layer name that is not defined.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Abs(transform.lossyScale)); }
        }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), Abs(new Vector3(size.x * s.x, size.y * s.y, size.z * s.z)));
            }
        }
    }

}
