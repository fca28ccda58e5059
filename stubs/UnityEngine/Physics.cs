// Stand-in for the Unity engine's 2D physics: bodies move by their velocity each frame, circle
// and box colliders overlap, OverlapCircle finds them, and OnTriggerEnter2D is sent when two
// colliders, one a trigger, start to touch. No forces, no solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Vector2 center
        {
            get { return transform.position; }
        }

        /// <summary>
        /// The distance from the point to this shape (0 inside it).
        /// </summary>
        internal abstract float distance(Vector2 point);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float distance(Vector2 point)
        {
            return Math.Max(0, Vector2.Distance(point, center) - radius);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override float distance(Vector2 point)
        {
            var nearest = new Vector2(Math.Clamp(point.x, center.x - size.x / 2, center.x + size.x / 2),
                Math.Clamp(point.y, center.y - size.y / 2, center.y + size.y / 2));
            return Vector2.Distance(point, nearest);
        }
    }

    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The enabled collider within radius of the point whose centre is nearest to it, or null.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            return colliders().Where(c => c.distance(point) < radius)
                .OrderBy(c => Vector2.Distance(point, c.center)).FirstOrDefault();
        }

        private static List<Collider2D> colliders()
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Moves each body by its velocity, then sends OnTriggerEnter2D for pairs that start to touch.
        /// </summary>
        internal static void step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            }
            List<Collider2D> all = colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // A circle is tested as its centre against the other shape grown by its radius;
                    // two boxes by their nearest corners.
                    bool overlap = b is CircleCollider2D bCircle ? a.distance(b.center) < bCircle.radius
                        : a is CircleCollider2D aCircle ? b.distance(a.center) < aCircle.radius
                        : boxesOverlap((BoxCollider2D)a, (BoxCollider2D)b);
                    if ((a.isTrigger || b.isTrigger) && overlap && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        enter(a, b);
                        enter(b, a);
                    }
                }
            }
            touching = now;
        }

        private static bool boxesOverlap(BoxCollider2D a, BoxCollider2D b)
        {
            return Math.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2
                && Math.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2;
        }

        private static void enter(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (self && other)
                {
                    Host.call(script, "OnTriggerEnter2D", new object[] { other });
                }
            }
        }
    }
}
