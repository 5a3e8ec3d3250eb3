// Stand-in for Unity's physics: plain 2D boxes without rotation, gravity, solid boxes that stop
// bodies, trigger messages and a ray cast. Enough for the scripts in src/, not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Unity's 2D bodies fall by Physics2D.gravity, not this 3D setting; in this stub, Step
        /// applies this one to them.
        /// </summary>
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct LayerMask
    {
        int mask;
        public static implicit operator int(LayerMask layerMask) => layerMask.mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;
        internal float mass = 1;

        /// <summary>Force mode: the force acts through the next physics step.</summary>
        public void AddForce(Vector2 force) => this.force += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Rigidbody2D Body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// Carries only the collider; Unity's hit also gives the point, normal and distance.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The nearest box on a layer of the mask that the segment meets; with distance 0, one that holds the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction * distance;
            Collider2D nearest = null;
            float best = float.MaxValue;
            foreach (var box in Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
            {
                Vector3 c = box.transform.position;
                float enter = 0, exit = 1;
                foreach (var (o, step, min, max) in new[] { (origin.x, d.x, c.x - box.size.x / 2, c.x + box.size.x / 2), (origin.y, d.y, c.y - box.size.y / 2, c.y + box.size.y / 2) })
                {
                    if (Math.Abs(step) < 1e-7f) { if (o < min || o > max) exit = -1; continue; }
                    float t1 = (min - o) / step, t2 = (max - o) / step;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < best) { best = enter; nearest = box; }
            }
            return new RaycastHit2D { collider = nearest };
        }

        static List<BoxCollider2D> Boxes() => Engine.components.OfType<BoxCollider2D>().Where(b => b.Live).ToList();

        static (float x, float y) Overlap(BoxCollider2D a, BoxCollider2D b, Vector3 pa)
        {
            Vector3 pb = b.transform.position;
            return ((a.size.x + b.size.x) / 2 - Math.Abs(pa.x - pb.x), (a.size.y + b.size.y) / 2 - Math.Abs(pa.y - pb.y));
        }

        /// <summary>Moves the bodies, pushes their solid boxes out of solid boxes that have no body, then sends OnTriggerEnter2D.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            var boxes = Boxes();
            foreach (var body in Engine.components.OfType<Rigidbody2D>().Where(b => b.Live).ToList())
            {
                body.velocity += (new Vector2(Physics.gravity.x, Physics.gravity.y) + body.force * (1 / body.mass)) * dt;
                body.force = new Vector2(0, 0);
                var t = body.transform;
                t.position += (Vector3)(body.velocity * dt);
                var box = body.GetComponent<BoxCollider2D>();
                if (box == null || box.isTrigger) continue;
                // Unlike Unity, a body is stopped only by solid boxes that have no Rigidbody2D, so
                // two bodies pass through each other.
                foreach (var wall in boxes.Where(w => !w.isTrigger && w.Body == null))
                {
                    Vector3 p = t.position, w = wall.transform.position;
                    var (x, y) = Overlap(box, wall, p);
                    if (x <= 0 || y <= 0) continue;
                    if (x < y) { p.x = w.x + Math.Sign(p.x - w.x) * (box.size.x + wall.size.x) / 2; body.velocity.x = 0; }
                    else { p.y = w.y + Math.Sign(p.y - w.y) * (box.size.y + wall.size.y) / 2; body.velocity.y = 0; }
                    t.position = p;
                }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (var a in boxes)
                foreach (var b in boxes)
                {
                    if (!(a.isTrigger || b.isTrigger) || a.Body == b.Body) continue;
                    var (x, y) = Overlap(a, b, a.transform.position);
                    if (x <= 0 || y <= 0) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) Engine.SendTo(a.gameObject, "OnTriggerEnter2D", b);
                }
            touching = now;
        }
    }
}
