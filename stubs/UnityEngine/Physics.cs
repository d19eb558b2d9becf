// Stand-in for Unity's engine, not Unity: bodies with forces and drag, circle colliders that report when they start to overlap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public float drag;
        public Vector2 velocity;
        Vector2 force, impulse;

        public void AddForce(Vector2 value, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) impulse += value; else force += value;
        }
        internal void Step(float dt)
        {
            // No gravity is added, so a body only moves under the forces it is given, unlike
            // Unity, where a body with the default gravity scale falls.
            velocity += impulse / mass + force / mass * dt;
            velocity *= 1f / (1f + drag * dt);
            force = impulse = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
        internal bool Holds(Vector2 point) => Vector2.Distance(transform.position, point) <= radius;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Vector2 relativeVelocity { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }
        public static Collider2D[] OverlapPointAll(Vector2 point) => Colliders().Where(c => c.Holds(point)).ToArray();

        static List<Collider2D> Colliders() => Engine.Live<Collider2D>().Where(c => c.enabled).ToList();

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>()) body.Step(Time.deltaTime);
            List<Collider2D> all = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var started = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) started.Add((a, b));
                }
            }
            touching = now;
            foreach (var (a, b) in started)
            {
                // A message is sent even when neither object has a Rigidbody2D, and nothing pushes
                // the pair apart. Unity needs a body on at least one side and resolves overlapping
                // solid colliders. No exit or stay messages are sent.
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Message(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.Message(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Vector2 va = a.GetComponent<Rigidbody2D>()?.velocity ?? Vector2.zero;
                    Vector2 vb = b.GetComponent<Rigidbody2D>()?.velocity ?? Vector2.zero;
                    Engine.Message(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, relativeVelocity = vb - va });
                    Engine.Message(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, relativeVelocity = va - vb });
                }
            }
        }
        internal static void Clear() => touching.Clear();
    }
}
