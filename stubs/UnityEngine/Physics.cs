// Stand-in for the Unity engine (UnityEngine): cameras, rays, colliders, rigidbodies and triggers.
// A camera's ray hits the object the host says is under the player's finger, when that camera sees it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's cameras and physics with plain geometry. Camera rays hit the host's pointer
    /// target, and world rays and contacts use axis-aligned boxes, so results differ from Unity's
    /// real shapes and projections.
    /// </summary>
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float depth;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor = Color.black;
        public RenderTexture targetTexture;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        // One plain orthographic mapping: the screen's centre is the camera's position.
        float PixelsPerUnit => Screen.height / (2f * orthographicSize);
        /// <summary>
        /// Unity maps through the camera's projection and rotation. This stub always uses one
        /// orthographic mapping, even when orthographic is false, and ignores fieldOfView and
        /// rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) * PixelsPerUnit + Screen.width / 2f, (w.y - c.y) * PixelsPerUnit + Screen.height / 2f, w.z - c.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward) { camera = this };
        /// <summary>Whether this camera sees objects of that layer.</summary>
        public bool Sees(int layer) => (cullingMask & (1 << layer)) != 0;
        /// <summary>
        /// Draws nothing here, unlike Unity, which renders the camera into its target.
        /// </summary>
        public void Render() { }
    }

    public struct Ray
    {
        internal Camera camera;
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; camera = null; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Vector2 textureCoord { get; internal set; }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Collider : Component
    {
        bool enabledFlag = true;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        public bool isTrigger;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal Vector3 Min => transform.position + Vector3.Scale(transform.lossyScale, center - size / 2f);
        internal Vector3 Max => transform.position + Vector3.Scale(transform.lossyScale, center + size / 2f);
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
        internal bool Overlaps(Collider o)
        {
            Vector3 a0 = Min, a1 = Max, b0 = o.Min, b1 = o.Max;
            // Only x and y are compared, so boxes at different depths still touch, unlike Unity's
            // 3D overlap.
            return Math.Min(a0.x, a1.x) <= Math.Max(b0.x, b1.x) && Math.Max(a0.x, a1.x) >= Math.Min(b0.x, b1.x)
                && Math.Min(a0.y, a1.y) <= Math.Max(b0.y, b1.y) && Math.Max(a0.y, a1.y) >= Math.Min(b0.y, b1.y);
        }
    }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { public float radius = 0.5f; }
    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public float drag;
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Impulse) velocity += f / mass;
            else if (mode == ForceMode.VelocityChange) velocity += f;
            else velocity += f / (mode == ForceMode.Acceleration ? 1f : mass) * Time.fixedDeltaTime;
        }
        public void AddForce(float x, float y, float z, ForceMode mode) => AddForce(new Vector3(x, y, z), mode);
        public void MovePosition(Vector3 p) => transform.position = p;
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public struct Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>A camera's ray hits the object under the player's finger when it is active, has a collider and the camera sees its layer.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1)
        {
            hit = default;
            GameObject target = Input.pointerTarget;
            if (ray.camera != null)
            {
                // Unlike Unity, a camera ray ignores geometry and maxDistance. It hits only the
                // pointer target, with distance fixed at 1 and the point at the object's position.
                if (target == null || !target.activeInHierarchy) return false;
                Collider col = target.GetComponent<Collider>();
                if (col == null || !col.enabled || (layerMask & (1 << target.layer)) == 0 || !ray.camera.Sees(target.layer)) return false;
                hit = new RaycastHit { collider = col, point = target.transform.position, distance = 1f };
                return true;
            }
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        /// <summary>A ray in the world: the nearest collider whose box it passes through.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1)
        {
            hit = default;
            float best = maxDistance;
            foreach (Collider c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float? d = Enter(origin, direction.normalized, c.Min, c.Max);
                if (d is float dist && dist <= best) { best = dist; hit = new RaycastHit { collider = c, point = origin + direction.normalized * dist, distance = dist }; }
            }
            return hit.collider != null;
        }

        static float? Enter(Vector3 o, Vector3 d, Vector3 a, Vector3 b)
        {
            // Every collider type is an axis-aligned box here, so sphere radius and rotation are
            // ignored. A ray starting inside a box hits it at distance 0, whereas Unity's Raycast
            // skips colliders that contain the origin.
            float t0 = 0, t1 = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z) }, hi = { Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-7f) { if (os[i] < lo[i] || os[i] > hi[i]) return null; continue; }
                float u = (lo[i] - os[i]) / ds[i], v = (hi[i] - os[i]) / ds[i];
                t0 = Math.Max(t0, Math.Min(u, v)); t1 = Math.Min(t1, Math.Max(u, v));
            }
            return t0 <= t1 ? t0 : (float?)null;
        }

        static IEnumerable<Collider> Colliders() => Engine.AllComponents().OfType<Collider>().Where(c => c.Live).ToList();

        /// <summary>Gravity and velocity for rigidbodies, then trigger and collision messages for boxes that meet.</summary>
        internal static void Simulate(float dt)
        {
            if (Time.timeScale == 0) return; // paused: Unity runs no physics step
            foreach (Rigidbody rb in Engine.AllComponents().OfType<Rigidbody>().Where(r => r.gameObject.activeInHierarchy && !r.isKinematic).ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * dt;
                rb.transform.position += rb.velocity * dt;
            }
            // Bodies are never pushed apart and drag is ignored. No Stay messages are sent, unlike
            // Unity's solver, which resolves contacts and sends OnCollisionStay and OnTriggerStay
            // every step.
            List<Collider> cols = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    Send(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
                }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (a.Live && b.Live) Send(a, b, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
            }
            touching.Clear();
            touching.UnionWith(now);
            // Particles: an active particle system's particles reach as far as its own collider's box. Each other
            // collider in that box gets OnParticleCollision with the system's object every step, and the system the other.
            foreach (ParticleSystem ps in Engine.AllComponents().OfType<ParticleSystem>().Where(p => p.gameObject.activeInHierarchy).ToList())
            {
                Collider reach = ps.GetComponent<Collider>();
                if (reach == null || !reach.Live) continue;
                foreach (Collider c in cols.Where(c => c != reach && c.Live && c.Overlaps(reach)))
                {
                    c.gameObject.SendMessage("OnParticleCollision", ps.gameObject, SendMessageOptions.DontRequireReceiver);
                    ps.gameObject.SendMessage("OnParticleCollision", c.gameObject, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        static void Send(Collider a, Collider b, string message, bool trigger)
        {
            a.gameObject.SendMessage(message, trigger ? (object)b : new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, trigger ? (object)a : new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
        }
    }
}
