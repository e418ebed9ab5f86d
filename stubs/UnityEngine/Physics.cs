// Stand-in for the game engine (UnityEngine): box colliders with trigger messages, ray and sphere
// casts, rigidbodies and nav agents. Not the engine; a plain replacement so the scripts can run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box: centre and size in the object's space; it takes the room of its rotated box, squared to the axes.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Live => enabled && !destroyed && go.activeInHierarchy;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Quaternion r = transform.rotation;
            Vector3 c = transform.position + r * Vector3.Scale(center, s);
            Vector3 h = Vector3.Scale(size, s) * 0.5f, ex = r * new Vector3(h.x, 0, 0), ey = r * new Vector3(0, h.y, 0), ez = r * new Vector3(0, 0, h.z);
            h = new Vector3(Mathf.Abs(ex.x) + Mathf.Abs(ey.x) + Mathf.Abs(ez.x), Mathf.Abs(ex.y) + Mathf.Abs(ey.y) + Mathf.Abs(ez.y), Mathf.Abs(ex.z) + Mathf.Abs(ey.z) + Mathf.Abs(ez.z));
            min = c - h; max = c + h;
        }
    }

    public class BoxCollider : Collider { }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
        public void AddRelativeForce(float x, float y, float z) => AddForce(transform.rotation * new Vector3(x, y, z));
    }

    public class NavMeshAgent : Component
    {
        public float stoppingDistance;
        public float speed = 3.5f;
        /// <summary>
        /// Here the agent moves in a straight line at a fixed speed, keeping its own height, and
        /// SetDestination always returns true. Unity plans a path on the NavMesh and can return
        /// false when the request fails.
        /// </summary>
        internal Vector3? destination;

        /// <summary>Walks straight towards the point, stopping at stoppingDistance.</summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        /// <summary>The host's layer matrix: layers that neither touch nor trigger each other.</summary>
        public static void IgnoreLayerCollision(int a, int b) { ignored.Add((a, b)); ignored.Add((b, a)); }

        internal static void Clear() => touching.Clear();

        static List<Collider> Live() =>
            Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();

        /// <summary>One fixed step: bodies and agents move, then trigger messages go out.</summary>
        internal static void Step(float dt)
        {
            foreach (var g in Engine.AllObjects().Where(g => g.activeInHierarchy).ToList())
            {
                var rb = g.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic)
                {
                    if (rb.useGravity) rb.velocity += gravity * dt;
                    g.transform.position += rb.velocity * dt;
                }
                var agent = g.GetComponent<NavMeshAgent>();
                if (agent?.destination is Vector3 d)
                {
                    Vector3 to = new Vector3(d.x, g.transform.position.y, d.z) - g.transform.position;
                    if (to.magnitude > agent.stoppingDistance)
                        g.transform.position += to.normalized * Math.Min(agent.speed * dt, to.magnitude - agent.stoppingDistance);
                }
            }

            var all = Live();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Pairs get trigger messages here even when neither object has a Rigidbody,
                    // whereas Unity sends trigger events only when one of the two has one.
                    if (!(a.isTrigger || b.isTrigger) || a.go == b.go || ignored.Contains((a.go.layer, b.go.layer))) continue;
                    a.Bounds(out var amin, out var amax);
                    b.Bounds(out var bmin, out var bmax);
                    if (amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z)
                        now.Add((a, b));
                }
            // Lists keep the messages in the same order run after run.
            var before = touching;
            var was = new HashSet<(Collider, Collider)>(before);
            var isNow = new HashSet<(Collider, Collider)>(now);
            touching = now;
            foreach (var p in now) Send(p, was.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in before.Where(p => !isNow.Contains(p) && p.Item1 && p.Item2)) Send(p, "OnTriggerExit");
        }

        static void Send((Collider a, Collider b) p, string message)
        {
            Deliver(p.a, p.b, message);
            Deliver(p.b, p.a, message);
        }

        /// <summary>The message reaches the collider's object and, when it has none, the body above it.</summary>
        static void Deliver(Collider self, Collider other, string message)
        {
            if (!self.go.activeInHierarchy) return;
            GameObject target = self.go;
            for (Transform t = self.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Rigidbody>() != null) { target = t.gameObject; break; }
            var targets = target == self.go ? new[] { self.go } : new[] { self.go, target };
            foreach (var g in targets)
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken && !mb.destroyed && g.activeInHierarchy) Engine.Call(mb, message, other);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) =>
            SphereCast(origin, 0, direction, out hit, maxDistance, layerMask);

        /// <summary>The nearest box on the mask's layers that the moving sphere meets, not counting boxes it starts in.</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (var c in Live())
            {
                if ((layerMask & (1 << c.go.layer)) == 0) continue;
                c.Bounds(out var min, out var max);
                // The box is grown by the radius along each axis. So near its corners the cast
                // hits where Unity's true sphere sweep would still miss.
                Vector3 r = new Vector3(radius, radius, radius);
                min -= r; max += r;
                float tmin = 0, tmax = maxDistance;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = k == 0 ? origin.x : k == 1 ? origin.y : origin.z, v = k == 0 ? d.x : k == 1 ? d.y : d.z;
                    float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-7f) { if (o < lo || o > hi) miss = true; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    if (tmin > tmax) miss = true;
                }
                if (miss || tmin <= 0 || tmin >= best) continue;
                best = tmin;
                hit = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin };
            }
            return hit.collider != null;
        }
    }
}
