// Stand-in for Unity's 2D physics: circle and box colliders, trigger Enter/Stay/Exit each physics step, Raycast, ClosestPoint.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D trigger physics. Simulate gathers enabled colliders on live objects and
    /// tests each pair as circles or oriented boxes. It compares the overlapping pairs with those
    /// kept from the previous step to send Enter, Stay and Exit messages. Raycast and ClosestPoint
    /// reuse the same shapes.
    /// </summary>
    public class Collider2D : Behaviour
    {
        static int s_next;
        internal readonly int _id = ++s_next;
        public bool isTrigger;
        public Vector2 offset;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        float _radius = 0.5f;
        public float radius { get { Check(); return _radius; } set { Check(); _radius = value; } }
    }

    // A body: colliders on it and on children without a body of their own belong to it and never meet each other.
    public sealed class Rigidbody2D : Component { }

    public sealed class BoxCollider2D : Collider2D
    {
        Vector2 _size = new Vector2(1f, 1f);
        public Vector2 size { get { Check(); return _size; } set { Check(); _size = value; } }
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public float distance { get; set; }
        public Collider2D collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> _pairs = new HashSet<(Collider2D, Collider2D)>();

        internal static void ResetState() { _pairs.Clear(); }

        struct Shape { public bool circle; public Vector2 c, u, v; public float r, hx, hy; }

        static Shape Of(Collider2D col)
        {
            Transform t = col._go._transform;
            Vector3 ls = t.lossyScale;
            Shape s = new Shape { c = t.TransformPoint(col.offset) };
            if (col is BoxCollider2D box)
            {
                Quaternion q = t.rotation;
                s.u = Flat(q * Vector3.right, Vector2.right); s.v = Flat(q * Vector3.up, Vector2.up);
                s.hx = box.size.x / 2f * Mathf.Abs(ls.x); s.hy = box.size.y / 2f * Mathf.Abs(ls.y);
            }
            else
            {
                s.circle = true;
                s.r = (col is CircleCollider2D cc ? cc.radius : 0.5f) * Mathf.Max(Mathf.Abs(ls.x), Mathf.Abs(ls.y));
            }
            return s;
        }
        static Vector2 Flat(Vector3 d, Vector2 fallback) { Vector2 f = d; return f.sqrMagnitude < 1e-8f ? fallback : f.normalized; }

        static Vector2 Clamp(Shape box, Vector2 p)
        {
            Vector2 d = p - box.c;
            float x = Mathf.Clamp(Vector2.Dot(d, box.u), -box.hx, box.hx), y = Mathf.Clamp(Vector2.Dot(d, box.v), -box.hy, box.hy);
            return box.c + box.u * x + box.v * y;
        }
        static Vector2 Closest(Shape s, Vector2 p)
        {
            if (!s.circle) return Clamp(s, p);
            Vector2 d = p - s.c;
            return d.magnitude <= s.r ? p : s.c + d.normalized * s.r;
        }

        static bool Overlap(Shape a, Shape b)
        {
            if (a.circle && b.circle) return (a.c - b.c).magnitude <= a.r + b.r;
            if (a.circle) return (Clamp(b, a.c) - a.c).magnitude <= a.r;
            if (b.circle) return (Clamp(a, b.c) - b.c).magnitude <= b.r;
            foreach (Vector2 axis in new[] { a.u, a.v, b.u, b.v })
            {
                float ra = a.hx * Mathf.Abs(Vector2.Dot(a.u, axis)) + a.hy * Mathf.Abs(Vector2.Dot(a.v, axis));
                float rb = b.hx * Mathf.Abs(Vector2.Dot(b.u, axis)) + b.hy * Mathf.Abs(Vector2.Dot(b.v, axis));
                if (Mathf.Abs(Vector2.Dot(b.c - a.c, axis)) > ra + rb) return false;
            }
            return true;
        }

        static List<Collider2D> Colliders()
        {
            return Host.Objects.Where(o => o.Live).SelectMany(o => o._components.OfType<Collider2D>()).Where(c => c._enabled && !c._destroyed).ToList();
        }

        static void Send(Collider2D to, string message, Collider2D other)
        {
            if (to._destroyed || !to._go.Live) return;
            foreach (MonoBehaviour mb in to._go._components.OfType<MonoBehaviour>().ToList())
                if (!mb._destroyed && to._go.Live) Host.Call(mb, message, other);
        }

        // One physics step: overlaps of enabled colliders, at least one a trigger, raise Enter, Stay and Exit.
        internal static void Simulate()
        {
            List<Collider2D> cols = Colliders();
            List<Shape> shapes = cols.Select(Of).ToList();
            List<Component> bodies = cols.Select(c => (Component)c.GetComponentInParent<Rigidbody2D>() ?? c).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    // Unlike Unity, a pair raises trigger messages even with no Rigidbody2D on
                    // either side. Two solid colliders never collide or raise OnCollision
                    // messages.
                    if ((a.isTrigger || b.isTrigger) && a._go != b._go && bodies[i] != bodies[j] && Overlap(shapes[i], shapes[j]))
                        now.Add(a._id < b._id ? (a, b) : (b, a));
                }
            HashSet<(Collider2D, Collider2D)> before = _pairs;
            _pairs = now;
            foreach (var p in now.ToList())
            {
                string message = before.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                // Messages go only to the collider's own GameObject, while Unity also sends them
                // to the GameObject that holds the attached Rigidbody2D.
                Send(p.Item1, message, p.Item2);
                Send(p.Item2, message, p.Item1);
            }
            foreach (var p in before.Where(p => !now.Contains(p)).ToList())
            {
                Send(p.Item1, "OnTriggerExit2D", p.Item2);
                Send(p.Item2, "OnTriggerExit2D", p.Item1);
            }
        }

        // A destroyed collider leaves its overlaps at once; the other side gets its Exit.
        internal static void Removed(Collider2D col)
        {
            foreach (var p in _pairs.Where(p => p.Item1 == (object)col || p.Item2 == (object)col).ToList())
            {
                _pairs.Remove(p);
                Send(p.Item1 == (object)col ? p.Item2 : p.Item1, "OnTriggerExit2D", col);
            }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            if (direction.sqrMagnitude < 1e-12f) return best;
            Vector2 d = direction.normalized;
            float bestT = float.MaxValue;
            foreach (Collider2D col in Colliders())
            {
                if ((layerMask & (1 << col._go.layer)) == 0) continue;
                float t = Entry(Of(col), origin, d);
                if (t >= 0f && t <= distance && t < bestT) { bestT = t; best = new RaycastHit2D { point = origin + d * t, distance = t, collider = col }; }
            }
            return best;
        }

        static float Entry(Shape s, Vector2 o, Vector2 d)
        {
            if (s.circle)
            {
                Vector2 m = o - s.c;
                float c = Vector2.Dot(m, m) - s.r * s.r;
                if (c <= 0f) return 0f;
                float b = Vector2.Dot(m, d), disc = b * b - c;
                if (b > 0f || disc < 0f) return -1f;
                return -b - Mathf.Sqrt(disc);
            }
            Vector2 lo = new Vector2(Vector2.Dot(o - s.c, s.u), Vector2.Dot(o - s.c, s.v));
            Vector2 ld = new Vector2(Vector2.Dot(d, s.u), Vector2.Dot(d, s.v));
            float tmin = 0f, tmax = float.MaxValue;
            float[] po = { lo.x, lo.y }, pd = { ld.x, ld.y }, h = { s.hx, s.hy };
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(pd[i]) < 1e-8f) { if (Mathf.Abs(po[i]) > h[i]) return -1f; continue; }
                float t1 = (-h[i] - po[i]) / pd[i], t2 = (h[i] - po[i]) / pd[i];
                tmin = Mathf.Max(tmin, Mathf.Min(t1, t2)); tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
                if (tmin > tmax) return -1f;
            }
            return tmin;
        }

        public static Vector2 ClosestPoint(Vector2 position, Collider2D collider) { return Closest(Of(collider), position); }
    }
}
