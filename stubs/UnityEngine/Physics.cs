// Stand-in for Unity's physics (UnityEngine): colliders, ray and box queries, rigid bodies that fall and move.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Bounds bounds { get { World(out Vector3 c, out Vector3 e); return new Bounds(c, e * 2f); } }
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
        // World centre and half extents of the axis-aligned box enclosing the collider.
        internal virtual void World(out Vector3 c, out Vector3 e) { c = transform.position; e = Vector3.zero; }
        // Distance along the unit ray to the entry point, or -1 (also when the origin is inside).
        internal virtual float Hit(Vector3 o, Vector3 d) => -1f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        void Box(out Vector3 c, out Quaternion r, out Vector3 h)
        {
            c = transform.TransformPoint(center);
            r = transform.rotation;
            h = Physics.Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
        }

        internal override void World(out Vector3 c, out Vector3 e)
        {
            Box(out c, out Quaternion r, out Vector3 h);
            e = Physics.Abs(r * new Vector3(h.x, 0f, 0f)) + Physics.Abs(r * new Vector3(0f, h.y, 0f)) + Physics.Abs(r * new Vector3(0f, 0f, h.z));
        }

        internal override float Hit(Vector3 o, Vector3 d)
        {
            Box(out Vector3 c, out Quaternion r, out Vector3 h);
            Quaternion i = Quaternion.Inverse(r);
            Vector3 p = i * (o - c), v = i * d;
            float[] O = { p.x, p.y, p.z }, D = { v.x, v.y, v.z }, H = { h.x, h.y, h.z };
            float lo = float.NegativeInfinity, hi = float.PositiveInfinity;
            for (int k = 0; k < 3; k++)
            {
                if (Math.Abs(D[k]) < 1e-9f)
                {
                    if (Math.Abs(O[k]) > H[k]) return -1f;
                    continue;
                }
                float a = (-H[k] - O[k]) / D[k], b = (H[k] - O[k]) / D[k];
                lo = Math.Max(lo, Math.Min(a, b));
                hi = Math.Min(hi, Math.Max(a, b));
            }
            return lo >= 0f && lo <= hi ? lo : -1f;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        void Sphere(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(center);
            Vector3 s = Physics.Abs(transform.lossyScale);
            r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
        }

        internal override void World(out Vector3 c, out Vector3 e)
        {
            Sphere(out c, out float r);
            e = Vector3.one * r;
        }

        internal override float Hit(Vector3 o, Vector3 d)
        {
            Sphere(out Vector3 c, out float r);
            Vector3 m = o - c;
            float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - r * r, disc = b * b - q;
            if (q < 0f || disc < 0f) return -1f;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0f ? t : -1f;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>
        /// Only velocity changes and position is ignored, so an off-centre force adds no spin, as
        /// it would in Unity.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Impulse) force /= mass;
            else if (mode == ForceMode.Force) force *= Time.fixedDeltaTime / mass;
            else if (mode == ForceMode.Acceleration) force *= Time.fixedDeltaTime;
            velocity += force;
        }
    }

    public class Joint : Component
    {
        /// <summary>
        /// These are only stored, so joints never break, unlike Unity, which breaks a joint once
        /// its force or torque passes these limits.
        /// </summary>
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;
    }

    public static class Physics
    {
        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        static IEnumerable<Collider> Live()
        {
            foreach (GameObject g in GameObject.All.ToArray())
                if (g.activeInHierarchy)
                    foreach (Collider c in g.GetComponents<Collider>())
                        if (c.enabled) yield return c;
        }

        /// <summary>
        /// This takes no layer mask and tests colliders on every layer, whereas Unity's default
        /// mask skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Live())
            {
                float t = c.Hit(origin, d);
                if (t >= 0f && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // Separating-axis test on the world axes and the box's axes (the enclosing box of each collider).
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = -1)
        {
            var found = new List<Collider>();
            Vector3[] ax = { orientation * Vector3.right, orientation * Vector3.up, orientation * Vector3.forward };
            Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward, ax[0], ax[1], ax[2] };
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.World(out Vector3 cc, out Vector3 e);
                Vector3 t = cc - center;
                bool meet = true;
                foreach (Vector3 l in axes)
                {
                    float r = Vector3.Dot(Abs(l), e) + Math.Abs(Vector3.Dot(l, ax[0])) * halfExtents.x
                        + Math.Abs(Vector3.Dot(l, ax[1])) * halfExtents.y + Math.Abs(Vector3.Dot(l, ax[2])) * halfExtents.z;
                    if (Math.Abs(Vector3.Dot(t, l)) > r) meet = false;
                }
                if (meet) found.Add(c);
            }
            return found.ToArray();
        }

        // Called by the core each fixed step.
        internal static void Simulate(float dt)
        {
            // Bodies here only fall under a fixed -9.81 gravity and move by their velocity; unlike
            // Unity they never collide or stop on colliders, and neither mass nor drag slows them.
            foreach (GameObject g in GameObject.All.ToArray())
                if (g.activeInHierarchy)
                    foreach (Rigidbody b in g.GetComponents<Rigidbody>())
                        if (!b.isKinematic)
                        {
                            if (b.useGravity) b.velocity += new Vector3(0f, -9.81f, 0f) * dt;
                            b.transform.position += b.velocity * dt;
                        }
        }
    }
}
