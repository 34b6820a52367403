// Stand-in for the engine's API: colliders, rigidbodies, rays and physics queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, VelocityChange }

    /// <summary>
    /// Every plain Collider is treated as the unit box of its transform in this stub. In Unity,
    /// each collider type (sphere, capsule, mesh and so on) has its own shape.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy && go.InScene; } }
        /// <summary>World matrix mapping the unit cube [-0.5, 0.5]^3 onto the collider's box.</summary>
        internal virtual Affine Box() { return transform.World(); }
        internal void Aabb(out Vector3 min, out Vector3 max)
        {
            Affine m = Box();
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = m.Point(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Affine Box() { return transform.World() * Affine.TRS(center, Quaternion.identity, size); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        internal Vector3 pendingDv;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float dt = Time.deltaTime;
            switch (mode)
            {
                // The force is scaled by Time.deltaTime at the moment of the call in this stub.
                // Unity applies ForceMode.Force over the physics step, using the fixed timestep.
                case ForceMode.Force: pendingDv += force / mass * dt; break;
                default: pendingDv += force; break;
            }
        }
    }

    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get { return o; } }
        public Vector3 direction { get { return d; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static IEnumerable<Collider> Live() { return Host.colliders.Where(c => c.Live).ToArray(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return RaycastAll(origin, direction, maxDistance, layerMask).Length > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            RaycastHit[] hits = RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        /// <summary>Exact ray against every live box, nearest first; a ray starting inside a box misses it.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            // Hits are sorted nearest first in this stub, whereas Unity's RaycastAll returns its
            // hits in no guaranteed order.
            var hits = new List<RaycastHit>();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return hits.ToArray();
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Affine box = c.Box(), inv;
                if (!box.Invert(out inv)) continue;
                Vector3 o = inv.Point(origin), d = inv.Vector(dir);
                float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-12f) { miss = o[i] < -0.5f || o[i] > 0.5f; continue; }
                    float t1 = (-0.5f - o[i]) / d[i], t2 = (0.5f - o[i]) / d[i];
                    if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                    if (t1 > tNear) { tNear = t1; axis = i; }
                    if (t2 < tFar) tFar = t2;
                    miss = tNear > tFar;
                }
                if (miss || tNear < 0 || tNear > maxDistance || axis < 0) continue;
                hits.Add(new RaycastHit { point = origin + dir * tNear, distance = tNear, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        /// <summary>Colliders whose box comes within radius of the centre.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (Collider c in Live())
            {
                Affine box = c.Box(), inv;
                if (!box.Invert(out inv)) continue;
                Vector3 l = inv.Point(position);
                Vector3 q = new Vector3(Mathf.Clamp(l.x, -0.5f, 0.5f), Mathf.Clamp(l.y, -0.5f, 0.5f), Mathf.Clamp(l.z, -0.5f, 0.5f));
                if (Vector3.Distance(box.Point(q), position) <= radius) found.Add(c);
            }
            return found.ToArray();
        }

        internal static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
        {
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
        }

        /// <summary>One physics step for all rigidbodies: integrate, land on solid boxes, report new trigger overlaps.</summary>
        internal static void Step(float dt, HashSet<(Collider, Collider)> touching)
        {
            Collider[] live = Live().ToArray();
            foreach (Rigidbody rb in Host.rigidbodies.ToArray())
            {
                if (rb.destroyed || !rb.go.InScene || !rb.go.activeInHierarchy) continue;
                Vector3 dv = rb.pendingDv;
                rb.pendingDv = Vector3.zero;
                rb.velocity += dv + (rb.useGravity ? gravity * dt : Vector3.zero);
                Collider body = rb.GetComponent<Collider>();
                Vector3 pmin = Vector3.zero, pmax = Vector3.zero;
                bool solid = body != null && body.Live;
                if (solid) body.Aabb(out pmin, out pmax);
                rb.transform.position += rb.velocity * dt;
                if (!solid) continue;
                Vector3 min, max;
                body.Aabb(out min, out max);
                // Landing: the highest solid box under the body (swept over this step's fall).
                float best = float.NegativeInfinity;
                foreach (Collider c in live)
                {
                    if (c.isTrigger || c == body || c.transform.IsChildOf(rb.transform)) continue;
                    Vector3 cmin, cmax;
                    c.Aabb(out cmin, out cmax);
                    Vector3 smin = new Vector3(min.x, Math.Min(min.y, pmin.y), min.z);
                    Vector3 smax = new Vector3(max.x, Math.Max(max.y, pmax.y), max.z);
                    if (!Overlap(smin, smax, cmin, cmax)) continue;
                    // A turned box's top under the body's middle lies below its highest corner.
                    float top = cmax.y;
                    foreach (RaycastHit h in RaycastAll(new Vector3((min.x + max.x) / 2, cmax.y + 0.01f, (min.z + max.z) / 2), Vector3.down, cmax.y - cmin.y + 0.02f, AllLayers))
                        if (h.collider == c) top = h.point.y;
                    // A box whose top is below the body's middle is a step: the body, held in x, goes up onto it.
                    bool lands = top <= pmin.y + 0.05f || (rb.velocity.y < 0 && min.y > (cmin.y + cmax.y) / 2) || top < (min.y + max.y) / 2;
                    if (lands && top > best) best = top;
                }
                // Bodies are only ever pushed upward here. Unlike Unity, nothing stops a body
                // moving sideways or upward into a solid box, and no collision messages such as
                // OnCollisionEnter are sent.
                if (best > float.NegativeInfinity && min.y < best)
                {
                    rb.transform.position += new Vector3(0, best - min.y, 0);
                    if (rb.velocity.y < 0) rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
                }
            }
            // Triggers: a body's collider and another collider, one of them a trigger.
            var now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody rb in Host.rigidbodies.ToArray())
            {
                Collider body = rb.destroyed ? null : rb.GetComponent<Collider>();
                if (body == null || !body.Live) continue;
                Vector3 min, max;
                body.Aabb(out min, out max);
                foreach (Collider c in live)
                {
                    if (c == body || !c.Live || !(c.isTrigger || body.isTrigger) || c.transform.IsChildOf(rb.transform)) continue;
                    var key = body.GetInstanceID() < c.GetInstanceID() ? (body, c) : (c, body);
                    if (now.Contains(key)) continue;
                    Vector3 cmin, cmax;
                    c.Aabb(out cmin, out cmax);
                    if (!Overlap(min, max, cmin, cmax)) continue;
                    now.Add(key);
                    if (touching.Contains(key)) continue;
                    c.gameObject.SendMessage("OnTriggerEnter", body);
                    body.gameObject.SendMessage("OnTriggerEnter", c);
                }
            }
            // Only OnTriggerEnter is sent in this stub. Unity also sends OnTriggerStay while an
            // overlap lasts and OnTriggerExit when it ends.
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
