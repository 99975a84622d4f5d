// Stand-in for Unity: plain physics (world-aligned boxes, ray casts, rigidbody motion, first-overlap collisions),
// the camera's rays and a nav-mesh agent that moves straight to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public abstract class Collider : Behaviour
    {
        internal abstract Vector3 Center { get; }
        internal abstract Vector3 Half { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }
        internal override Vector3 Half
        {
            get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f, height = 2;
        internal override Vector3 Center { get { return transform.position + center; } }
        internal override Vector3 Half { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic, freezeRotation;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void MovePosition(Vector3 p) { position = p; }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 torque;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        Vector3 target;
        bool going, stopped;

        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            going = true;
            hasPath = Vector3.Distance(target, transform.position) > stoppingDistance;
            // This always reports success, whereas Unity returns false when the path request
            // fails.
            return true;
        }

        public void Stop(bool stopUpdates) { stopped = true; velocity = Vector3.zero; }

        internal void Step(float dt)
        {
            velocity = Vector3.zero;
            if (!going || stopped || dt <= 0) return;
            Vector3 from = transform.position;
            float left = Vector3.Distance(target, from) - stoppingDistance;
            if (left <= 0) { hasPath = false; return; }
            Vector3 to = Vector3.MoveTowards(from, target, Math.Min(speed * dt, left));
            transform.position = to;
            velocity = (to - from) / dt;
            if (Vector3.Distance(target, to) <= stoppingDistance) hasPath = false;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                GameObject g = Engine.Search(o => o.tag == "MainCamera" && o.camera != null && o.camera.enabled);
                return g == null ? null : g.camera;
            }
        }

        public Ray ViewportPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), w = h * Screen.width / Screen.height;
            return new Ray(transform.position, transform.rotation * new Vector3((p.x * 2 - 1) * w, (p.y * 2 - 1) * h, 1));
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        /// <summary>
        /// Gravity is fixed here, whereas Unity's Physics.gravity can be set; this value is its
        /// default.
        /// </summary>
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Clear() { touching.Clear(); ignored.Clear(); }

        static (Collider, Collider) Pair(Collider a, Collider b) { return a.id < b.id ? (a, b) : (b, a); }

        public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add(Pair(collider1, collider2)); }

        static List<T> Live<T>(List<GameObject> objects) { return objects.SelectMany(g => g.components.OfType<T>()).ToList(); }

        static List<Collider> Colliders() { return Live<Collider>(Engine.LiveObjects()).Where(c => c.enabled).ToList(); }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.Center - b.Center, s = a.Half + b.Half;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        // one step: agents, then bodies move; a dynamic body's collider that starts to overlap another sends
        // OnCollisionEnter to both objects
        internal static void Step(float dt)
        {
            List<GameObject> objects = Engine.LiveObjects();
            foreach (NavMeshAgent a in Live<NavMeshAgent>(objects)) if (a.enabled) a.Step(dt);
            List<Rigidbody> bodies = Live<Rigidbody>(objects).Where(b => !b.isKinematic).ToList();
            foreach (Rigidbody b in bodies)
            {
                if (b.useGravity) b.velocity += gravity * dt;
                // Bodies only move here. Nothing pushes overlapping colliders apart or stops a
                // body on contact as Unity does, so a body keeps passing through what it hits.
                if (b.velocity.sqrMagnitude > 0) b.position += b.velocity * dt;
            }
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            foreach (Rigidbody b in bodies)
            {
                Collider mine = b.collider;
                if (mine == null || !mine.enabled) continue;
                foreach (Collider other in all)
                {
                    var pair = Pair(mine, other);
                    if (other.go == mine.go || ignored.Contains(pair) || !Overlap(mine, other) || !now.Add(pair)) continue;
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                a.go.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                b.go.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

        // the nearest enabled collider along the ray, leaving out those the ray starts inside
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            if (d.sqrMagnitude == 0) return false;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                Vector3 lo = c.Center - c.Half, hi = c.Center + c.Half;
                float near = float.MinValue, far = float.MaxValue;
                Vector3 normal = Vector3.zero;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Get(origin, axis), v = Get(d, axis), min = Get(lo, axis), max = Get(hi, axis);
                    if (Math.Abs(v) < 1e-8f) { miss = o < min || o > max; continue; }
                    float t1 = (min - o) / v, t2 = (max - o) / v;
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > near) { near = t1; normal = Axis(axis, v > 0 ? -1 : 1); }
                    far = Math.Min(far, t2);
                    miss = near > far;
                }
                if (miss || near <= 0 || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
            }
            return best < float.MaxValue;
        }

        static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
        static Vector3 Axis(int axis, float sign) { return new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0); }
    }
}
