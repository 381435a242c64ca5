// Stand-in for the Unity engine (not the engine): a toy 2D physics, enough for the scripts to meet the world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box centred on the object's world position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1;
    }

    /// <summary>Pulls its body's anchor (local) toward connectedAnchor (a world point) as a 1 Hz spring.</summary>
    public class SpringJoint2D : Behaviour
    {
        public float distance;
        public Vector2 anchor, connectedAnchor;
        public bool enableCollision;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Boxes().FirstOrDefault(b =>
        {
            Vector2 c = b.transform.position;
            float dx = Math.Max(Math.Abs(point.x - c.x) - b.size.x / 2, 0), dy = Math.Max(Math.Abs(point.y - c.y) - b.size.y / 2, 0);
            return (layerMask & 1 << b.gameObject.layer) != 0 && dx * dx + dy * dy <= radius * radius;
        });

        static List<BoxCollider2D> Boxes() =>
            Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled).ToList();

        /// <summary>How far two boxes overlap along x and along y; both positive when they overlap.</summary>
        static (float x, float y) Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return ((a.size.x + b.size.x) / 2 - Math.Abs(p.x - q.x), (a.size.y + b.size.y) / 2 - Math.Abs(p.y - q.y));
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var bodies = Object.FindObjectsOfType<Rigidbody2D>();
            foreach (var body in bodies)
            {
                var t = body.transform;
                foreach (var spring in body.gameObject.components.OfType<SpringJoint2D>().Where(s => s.enabled))
                {
                    var from = t.TransformPoint(spring.anchor);
                    float dx = spring.connectedAnchor.x - from.x, dy = spring.connectedAnchor.y - from.y;
                    float length = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (length == 0) continue;
                    float pull = 4 * (float)(Math.PI * Math.PI) * (length - Math.Max(spring.distance, 0)) / length * dt;
                    body.velocity.x += dx * pull;
                    body.velocity.y += dy * pull;
                }
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                var p = t.position;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) == 0) p.x += body.velocity.x * dt;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) == 0) p.y += body.velocity.y * dt;
                t.position = p;
            }

            var boxes = Boxes();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D a, BoxCollider2D b)>();
            // Every pair of overlapping enabled boxes gets an enter message, even when neither
            // object has a Rigidbody2D, which Unity requires of at least one of the two.
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (ox, oy) = Overlap(boxes[i], boxes[j]);
                    if (boxes[i].gameObject == boxes[j].gameObject || ox <= 0 || oy <= 0) continue;
                    now.Add((boxes[i], boxes[j]));
                    if (!touching.Contains((boxes[i], boxes[j]))) entered.Add((boxes[i], boxes[j]));
                }
            }
            touching = now;
            // Only enter messages are sent; Unity also sends stay and exit messages, which scripts
            // here never receive.
            foreach (var (a, b) in entered)
            {
                Tell(a, b);
                Tell(b, a);
            }

            foreach (var body in bodies)
            {
                var own = body.GetComponent<BoxCollider2D>();
                if (own == null || !own.enabled || own.isTrigger) continue;
                foreach (var other in Boxes().Where(b => !b.isTrigger && b.gameObject != body.gameObject))
                {
                    var (ox, oy) = Overlap(own, other);
                    if (ox <= 0 || oy <= 0) continue;
                    Vector3 p = body.transform.position, q = other.transform.position;
                    if (ox < oy)
                    {
                        p.x += p.x < q.x ? -ox : ox;
                        body.velocity.x = 0;
                    }
                    else
                    {
                        p.y += p.y < q.y ? -oy : oy;
                        body.velocity.y = 0;
                    }
                    body.transform.position = p;
                }
            }
        }

        /// <summary>The enter message to every script on one side, disabled ones too.</summary>
        static void Tell(BoxCollider2D to, BoxCollider2D other)
        {
            bool trigger = to.isTrigger || other.isTrigger;
            foreach (var m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) Host.Send(m, "OnTriggerEnter2D", other);
                else Host.Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
            }
        }
    }
}
