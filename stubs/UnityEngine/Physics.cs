// Stand-in for the Unity engine, written for this project: colliders as axis-aligned boxes,
// rigidbodies that move by their velocity, contact messages and raycasts. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                return new Bounds(transform.position + transform.rotation * Vector3.Scale(s, Center), Vector3.Scale(s, Size));
            }
        }
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT) if (t.rigidbody) return t.rigidbody;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }

    /// <summary>
    /// A MeshCollider here is a unit box whatever its mesh, while Unity's follows the shape of its
    /// mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3 from;

        public void AddForce(Vector3 force) { velocity += force / mass * Host.Step; }

        internal void Move(float dt)
        {
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            from = transform.position;
            transform.position = from + velocity * dt;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static HashSet<long> contacts = new HashSet<long>(), ignored = new HashSet<long>();
        static long Key(Collider a, Collider b) { return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id; }

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            if (collider1 && collider2) ignored.Add(Key(collider1, collider2));
        }

        internal static List<Collider> Colliders()
        {
            var all = new List<Collider>();
            foreach (var g in Host.Scene()) foreach (var c in g.comps) if (c is Collider) all.Add((Collider)c);
            return all;
        }

        internal static void Step(float dt)
        {
            foreach (var g in Host.Scene()) { var rb = g.rigidbody; if (rb && !rb.isKinematic) rb.Move(dt); }
            var all = Colliders();
            var bodies = all.ConvertAll(c => c.attachedRigidbody);
            var boxes = all.ConvertAll(c => c.bounds);
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    long key = Key(a, b);
                    if ((ra == null && rb == null) || ra == (object)rb || ignored.Contains(key) || !Touch(a, ra, boxes[i], b, boxes[j]) && !Touch(b, rb, boxes[j], a, boxes[i])) continue;
                    now.Add(key);
                    if (!contacts.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            contacts = now;
            // Only enter messages are sent in this stub, while Unity also sends stay and exit
            // messages for triggers and collisions.
            foreach (var pair in enter)
            {
                Collider a = pair.Key, b = pair.Value;
                if (!a || !b) continue;
                if (a.isTrigger || b.isTrigger) { Host.Send(a.gameObject, "OnTriggerEnter", b); Host.Send(b.gameObject, "OnTriggerEnter", a); }
                else { Host.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b }); Host.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a }); }
            }
        }

        // Whether a touches b now, or a's body swept into b during this step; a body that swept into
        // a solid collider is put back where it met it.
        static bool Touch(Collider a, Rigidbody body, Bounds ab, Collider b, Bounds bb)
        {
            if (ab.Intersects(bb)) return true;
            if (body == null || body.isKinematic || body.gameObject != a.gameObject) return false;
            Vector3 delta = body.velocity * Host.Step;
            var grown = new Bounds(bb.center, bb.size + ab.size);
            float t = grown.Enter(ab.center - delta, delta);
            if (t < 0) return false;
            if (!a.isTrigger && !b.isTrigger) body.transform.position = body.from + delta * t;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            // Colliders more than 100000 units away are never hit here, even when maxDistance is
            // Mathf.Infinity, while Unity has no such limit.
            Vector3 far = dir * 100000;
            foreach (var c in Colliders())
            {
                Bounds b = c.bounds;
                if (b.Enter(origin, Vector3.zero) >= 0) continue;
                float t = b.Enter(origin, far);
                if (t < 0 || t * 100000 > best) continue;
                best = t * 100000;
                found = true;
                Vector3 p = origin + dir * best, d = p - b.center, e = b.extents;
                Vector3 n = Math.Abs(d.x) / e.x >= Math.Abs(d.y) / e.y && Math.Abs(d.x) / e.x >= Math.Abs(d.z) / e.z ? new Vector3(Math.Sign(d.x), 0, 0)
                    : Math.Abs(d.y) / e.y >= Math.Abs(d.z) / e.z ? new Vector3(0, Math.Sign(d.y), 0) : new Vector3(0, 0, Math.Sign(d.z));
                hitInfo = new RaycastHit { point = p, normal = n, distance = best, collider = c };
            }
            return found;
        }
    }
}
