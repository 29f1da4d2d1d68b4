// Stand-in for the Unity engine, not the engine itself: 2D colliders and bodies, the trigger
// messages of each physics step, and ray and line casts. Shapes are circles and axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>
        /// Each shape is centred on the transform's position and ignores the transform's rotation.
        /// Unity's colliders also apply their offset and turn with the transform.
        /// </summary>
        internal Vector2 Center => transform.position;
        internal Vector2 Scale => new Vector2(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;

        // The half extents of the shape, which a circle shares on both axes.
        internal virtual Vector2 Extents => Vector2.zero;
        internal virtual bool IsCircle => false;

        internal bool Overlaps(Collider2D other)
        {
            if (IsCircle && other.IsCircle)
                return Vector2.Distance(Center, other.Center) <= Extents.x + other.Extents.x;
            if (!IsCircle && !other.IsCircle)
                return Math.Abs(Center.x - other.Center.x) <= Extents.x + other.Extents.x
                    && Math.Abs(Center.y - other.Center.y) <= Extents.y + other.Extents.y;
            Collider2D circle = IsCircle ? this : other, box = IsCircle ? other : this;
            Vector2 c = circle.Center, b = box.Center, e = box.Extents;
            Vector2 nearest = new Vector2(Mathf.Clamp(c.x, b.x - e.x, b.x + e.x), Mathf.Clamp(c.y, b.y - e.y, b.y + e.y));
            return Vector2.Distance(c, nearest) <= circle.Extents.x;
        }

        internal bool Contains(Vector2 p) => IsCircle
            ? Vector2.Distance(p, Center) <= Extents.x
            : Math.Abs(p.x - Center.x) <= Extents.x && Math.Abs(p.y - Center.y) <= Extents.y;

        // The distance along a unit direction at which the ray meets the shape, if it does.
        internal float? Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 c = Center, e = Extents;
            if (IsCircle)
            {
                Vector2 m = origin - c;
                float b = Vector2.Dot(m, direction), q = m.sqrMagnitude - e.x * e.x;
                if (q <= 0) return 0;
                float disc = b * b - q;
                if (b > 0 || disc < 0) return null;
                return -b - (float)Math.Sqrt(disc);
            }
            float tMin = 0, tMax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                float lo = (axis == 0 ? c.x : c.y) - (axis == 0 ? e.x : e.y), hi = (axis == 0 ? c.x : c.y) + (axis == 0 ? e.x : e.y);
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return null;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return null;
            }
            return tMin;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool IsCircle => true;
        internal override Vector2 Extents
        {
            get
            {
                float r = radius * Math.Max(Scale.x, Scale.y);
                return new Vector2(r, r);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Extents => new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2);
    }

    public class Rigidbody2D : Component
    {
        private Vector2? target;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // As in Unity, the body reaches the position in the next physics step.
        public void MovePosition(Vector2 p) => target = p;

        internal void Step()
        {
            if (target is Vector2 p) position = p;
            target = null;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            colliders.Clear();
            contacts.Clear();
        }

        // Moves the bodies, then sends OnTriggerEnter2D for each pair that starts to overlap and
        // OnTriggerExit2D for each pair that stops, or whose other side went away.
        internal static void Simulate(float step)
        {
            foreach (Rigidbody2D body in colliders.Select(c => c.attachedRigidbody).Where(b => b != null).Distinct().ToArray())
                body.Step();
            Collider2D[] live = colliders.Where(c => c.Live).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (!(a.isTrigger || b.isTrigger) || a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            var old = contacts;
            contacts = now;
            foreach (var (a, b) in old.Where(p => !now.Contains(p)))
            {
                Send(a, "OnTriggerExit2D", b);
                Send(b, "OnTriggerExit2D", a);
            }
            // Only entry and exit are reported. Unity also sends OnTriggerStay2D to each
            // overlapping pair on every step, which this stub never does.
            foreach (var (a, b) in now.Where(p => !old.Contains(p)))
            {
                Send(a, "OnTriggerEnter2D", b);
                Send(b, "OnTriggerEnter2D", a);
            }
        }

        static void Send(Collider2D to, string message, Collider2D other)
        {
            if (!to.Live || !other.Live && message == "OnTriggerEnter2D") return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour b && b.enabled && !b.destroyed) Engine.Call(b, message, new object[] { other });
        }

        /// <summary>
        /// Any live collider, triggers included, can be hit, and there is no layer mask argument.
        /// Unity's default mask leaves out the Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = default;
            foreach (Collider2D c in colliders.Where(c => c.Live))
            {
                float? t = dir == Vector2.zero ? (c.Contains(origin) ? 0 : (float?)null) : c.Cast(origin, dir);
                if (t is float d && d <= distance && (best.collider == null || d < best.distance))
                    best = new RaycastHit2D { collider = c, distance = d };
            }
            return best;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end) =>
            Raycast(start, end - start, Vector2.Distance(start, end));
    }
}
