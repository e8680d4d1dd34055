// Stand-in for the Unity engine: 2D physics on circle colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2? target;

        public Vector2 position => transform.position;

        // Takes effect in the next physics step.
        public void MovePosition(Vector2 position)
        {
            target = position;
        }

        /// <summary>
        /// Velocity alone moves the body here, with no gravity, drag or mass, while a dynamic Unity
        /// body also falls under the default gravity.
        /// </summary>
        internal void Step(float deltaTime)
        {
            Vector3 now = transform.position;
            Vector2 next = target ?? (Vector2)now + velocity * deltaTime;
            transform.position = new Vector3(next.x, next.y, now.z);
            target = null;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public readonly Collider2D collider;

        internal Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> triggering = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var hits = new List<Collider2D>();
            foreach (CircleCollider2D circle in Object.FindObjectsOfType<CircleCollider2D>())
            {
                if (InMask(circle, layerMask) && ((Vector2)circle.transform.position - point).magnitude <= radius + circle.radius)
                {
                    hits.Add(circle);
                }
            }
            return hits.ToArray();
        }

        // The nearest circle along the ray within distance; a ray that starts inside one hits it at once.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = default;
            direction = direction.normalized;
            if (direction.magnitude == 0)
            {
                return nearest;
            }
            foreach (CircleCollider2D circle in Object.FindObjectsOfType<CircleCollider2D>())
            {
                Vector2 toCentre = (Vector2)circle.transform.position - origin;
                float along = toCentre.x * direction.x + toCentre.y * direction.y;
                float off = toCentre.x * direction.y - toCentre.y * direction.x;
                float offSquared = off * off;
                float radiusSquared = circle.radius * circle.radius;
                if (!InMask(circle, layerMask) || offSquared > radiusSquared)
                {
                    continue;
                }
                float hitAt = toCentre.magnitude <= circle.radius ? 0 : along - MathF.Sqrt(radiusSquared - offSquared);
                if (hitAt >= 0 && hitAt <= distance)
                {
                    distance = hitAt;
                    nearest = new RaycastHit2D { collider = circle, point = origin + direction * hitAt };
                }
            }
            return nearest;
        }

        static bool InMask(Collider2D collider, int layerMask) => ((1 << collider.gameObject.layer) & layerMask) != 0;

        // After each FixedUpdate: bodies move, then pairs with a body that overlap get
        // OnTriggerEnter2D when a trigger starts to overlap, or OnCollisionStay2D at each step.
        internal static void Step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.Step(Time.fixedDeltaTime);
            }
            CircleCollider2D[] circles = Object.FindObjectsOfType<CircleCollider2D>();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < circles.Length; i++)
            {
                for (int j = i + 1; j < circles.Length; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    bool moving = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    if (!moving || ((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude >= a.radius + b.radius)
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        overlapping.Add((a, b));
                        if (!triggering.Contains((a, b)))
                        {
                            Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                            Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                    else
                    {
                        Engine.Send(a.gameObject, "OnCollisionStay2D", new Collision2D(b));
                        Engine.Send(b.gameObject, "OnCollisionStay2D", new Collision2D(a));
                    }
                }
            }
            triggering = overlapping;
        }
    }
}
