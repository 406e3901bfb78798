// Plain stand-in for the Unity engine: simple 2D physics with circle colliders and no gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Moves its transform by its velocity each physics step; MovePosition moves it at the next.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2? target;
        public Vector2 position => transform.position;
        public void MovePosition(Vector2 position) => target = position;
    }

    /// <summary>A circle around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct ContactPoint2D
    {
        public Collider2D collider;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        public static bool queriesStartInColliders = true;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            queriesStartInColliders = true;
            touching.Clear();
        }

        /// <summary>Moves the bodies, then tells both objects of each pair of colliders that began to overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Host.Active<Rigidbody2D>())
            {
                body.transform.position = body.target ?? body.position + body.velocity * Time.fixedDeltaTime;
                body.target = null;
            }
            List<Collider2D> colliders = Host.Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                // Any two overlapping colliders get these messages here, even with no Rigidbody2D
                // on either, which Unity requires; only the enter messages are sent, never stay or
                // exit, and bodies pass through each other.
                if (a.isTrigger || b.isTrigger)
                {
                    Host.Send(a.gameObject, "OnTriggerEnter2D", b);
                    Host.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Host.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, contacts = new[] { new ContactPoint2D { collider = b } } });
                    Host.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, contacts = new[] { new ContactPoint2D { collider = a } } });
                }
            }
            touching = now;
        }

        /// <summary>The nearest collider that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var nearest = new RaycastHit2D();
            float nearestDistance = float.MaxValue;
            direction = direction.normalized;
            foreach (Collider2D collider in Host.Active<Collider2D>())
            {
                Vector2 toCentre = (Vector2)collider.transform.position - origin;
                float along = toCentre.x * direction.x + toCentre.y * direction.y;
                float offAxisSquared = toCentre.x * toCentre.x + toCentre.y * toCentre.y - along * along;
                float radiusSquared = collider.radius * collider.radius;
                bool inside = toCentre.magnitude < collider.radius;
                if (offAxisSquared > radiusSquared || (inside && !queriesStartInColliders))
                {
                    continue;
                }
                float hitDistance = inside ? 0 : along - System.MathF.Sqrt(radiusSquared - offAxisSquared);
                if (hitDistance >= 0 && hitDistance <= distance && hitDistance < nearestDistance)
                {
                    nearestDistance = hitDistance;
                    // The hit holds only the collider and point, while Unity's RaycastHit2D also
                    // gives distance, normal and fraction.
                    nearest = new RaycastHit2D { collider = collider, point = origin + direction * hitDistance };
                }
            }
            return nearest;
        }
    }
}
