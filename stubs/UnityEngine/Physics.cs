// Stand-in for the engine's physics (not the engine): axis-aligned boxes, terrain as a flat plane,
// a character controller that walks and lands on them, ray and sphere casts, and trigger events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal struct Box
    {
        public Vector3 min, max;
        public Box(Vector3 centre, Vector3 half) { min = centre - half; max = centre + half; }
        public bool Overlaps(Box o) =>
            min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
        public bool Contains(Vector3 p) =>
            p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        /// <summary>Distance along the ray to the box, or -1.</summary>
        public float Enter(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (MathF.Abs(d) < 1e-7f) { if (o < min[i] || o > max[i]) return -1; continue; }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Box Bounds(Vector3 position) => new Box(position, Vector3.zero);
        internal Box Bounds() => Bounds(transform.position);
        /// <summary>Distance along the ray to this collider grown by radius; -1 when missed or when it holds the start.</summary>
        internal virtual float Cast(Ray ray, float radius)
        {
            Box b = Bounds();
            b.min -= Vector3.one * radius;
            b.max += Vector3.one * radius;
            return b.Contains(ray.origin) ? -1 : b.Enter(ray);
        }
    }

    /// <summary>An axis-aligned box; rotation and scale are not applied.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Box Bounds(Vector3 position) => new Box(position + center, size / 2);
    }

    /// <summary>The horizontal plane at its object's height; what is below it is inside it.</summary>
    public class TerrainCollider : Collider
    {
        internal override float Cast(Ray ray, float radius)
        {
            float plane = transform.position.y + radius;
            if (ray.origin.y <= plane || ray.direction.y >= 0) return -1;
            return (plane - ray.origin.y) / ray.direction.y;
        }
    }

    /// <summary>
    /// This body is empty, unlike the engine's: there is no gravity, mass or velocity, and nothing
    /// moves it. Its only effect is in Triggers, where it marks its object as a mover.
    /// </summary>
    public class Rigidbody : Component { }

    /// <summary>A box of radius by height around center that slides along solid colliders and lands on them.</summary>
    public class CharacterController : Collider
    {
        const float Skin = 0.001f;
        public float height = 2, radius = 0.5f;
        public Vector3 center;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        internal override Box Bounds(Vector3 position) => new Box(position + center, new Vector3(radius, height / 2, radius));

        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position, pos = start;
            float foot = center.y - height / 2;
            var solids = Physics.All.Where(c => !c.isTrigger && c.gameObject != gameObject && !Physics.Ignored(this, c)).ToList();
            isGrounded = false;
            foreach (int axis in new[] { 0, 2, 1 })
            {
                float d = motion[axis];
                if (d == 0) continue;
                Vector3 before = pos;
                pos[axis] += d;
                foreach (var s in solids)
                {
                    if (s is TerrainCollider)
                    {
                        float plane = s.transform.position.y;
                        if (axis != 1 || before.y + foot < plane - Skin || pos.y + foot >= plane) continue;
                        pos.y = plane - foot;
                    }
                    else
                    {
                        Box box = s.Bounds(), me = Bounds(pos);
                        if (!me.Overlaps(box) || Bounds(before).Overlaps(box)) continue;
                        pos[axis] += d > 0 ? box.min[axis] - me.max[axis] - Skin : box.max[axis] - me.min[axis] + Skin;
                    }
                    if (axis == 1 && d < 0) isGrounded = true;
                }
            }
            if (!isGrounded && motion.y <= 0) isGrounded = solids.Any(s => s is TerrainCollider
                ? pos.y + foot >= s.transform.position.y - Skin && pos.y + foot <= s.transform.position.y + 0.02f
                : Bounds(pos - new Vector3(0, 0.02f, 0)).Overlaps(s.Bounds()) && !Bounds(pos).Overlaps(s.Bounds()));
            velocity = Time.deltaTime > 0 ? (pos - start) / Time.deltaTime : Vector3.zero;
            transform.position = pos;
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> All => Engine.components.OfType<Collider>().Where(c => c.Live);
        static (int, int) Key(Collider a, Collider b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);
        internal static bool Ignored(Collider a, Collider b) => ignored.Contains(Key(a, b));
        internal static void Clear() { ignored.Clear(); touching.Clear(); }

        /// <summary>Stops or restores collisions and trigger events between the two.</summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) ignored.Add(Key(collider1, collider2));
            else ignored.Remove(Key(collider1, collider2));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            Cast(new Ray(origin, direction), 0, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Cast(ray, 0, out hitInfo, maxDistance, DefaultRaycastLayers);
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(ray, radius, out hitInfo, maxDistance, layerMask);

        /// <summary>The nearest collider along the ray within the distance and the layer mask.</summary>
        static bool Cast(Ray ray, float radius, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            foreach (var c in All)
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Cast(ray, radius);
                if (t >= 0 && t <= maxDistance && (hit.collider == null || t < hit.distance))
                    hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }

        /// <summary>Enter and exit messages for trigger pairs in which one side moves (a controller or a rigidbody).</summary>
        internal static void Triggers()
        {
            // Only enter and exit are sent, unlike the engine, which also sends OnTriggerStay each
            // physics step while a pair overlaps.
            var cols = All.Where(c => !(c is TerrainCollider)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var m in cols.Where(c => c.GetComponent<CharacterController>() != null || c.GetComponent<Rigidbody>() != null))
                foreach (var o in cols)
                    if (o.gameObject != m.gameObject && (m.isTrigger || o.isTrigger) && !Ignored(m, o) && m.Bounds().Overlaps(o.Bounds()))
                        now.Add(m.id < o.id ? (m, o) : (o, m));
            var exited = touching.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live).ToList();
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach (var (a, b) in exited) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
            foreach (var (a, b) in entered) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
        }
        /// <summary>Trigger messages reach disabled scripts too, as in the engine.</summary>
        static void Tell(Collider to, string message, Collider other)
        {
            foreach (var b in to.GetComponents<MonoBehaviour>()) Engine.Send(b, message, other);
        }
    }
}
