// Stand-in for Unity's 2D physics: box colliders as rectangles around their object, and the
// trigger and collision messages that overlapping colliders send each fixed step.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
                return new Bounds(c, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }

        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        /// <summary>Sends Enter, Stay and Exit to both sides of each pair that overlaps, as triggers or collisions.</summary>
        internal static void StepAll()
        {
            var all = new List<Collider2D>();
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.GetComponents<Collider2D>())
                        if (c.enabled)
                            all.Add(c);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // Any overlapping pair reports here, with no Rigidbody2D needed, whereas Unity
                    // sends these messages only when one side has a Rigidbody2D.
                    if (a.gameObject == b.gameObject || !Overlap(a.bounds, b.bounds))
                        continue;
                    var pair = (a, b);
                    now.Add(pair);
                    Send(a, b, touching.Contains(pair) ? "Stay" : "Enter");
                }
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null)
                    Send(pair.Item1, pair.Item2, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider2D a, Collider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Notify(a.gameObject, "OnTrigger" + phase + "2D", b);
                Notify(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                Notify(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
                Notify(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a));
            }
        }

        static void Notify(GameObject go, string message, object arg)
        {
            if (go.activeInHierarchy)
                foreach (var c in go.GetComponents<MonoBehaviour>())
                    if (!c.destroyed)
                        Messages.Send(c, message, arg);
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
    }

    public sealed class Collision2D
    {
        public Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min
        {
            get { return center - size * 0.5f; }
        }

        public Vector3 max
        {
            get { return center + size * 0.5f; }
        }
    }
}
