// Stand-in for the Unity engine (UnityEngine): physics types. Nothing is simulated: raycasts meet box
// colliders, other casts and overlap tests hit nothing, colliders and rigidbodies hold their values;
// CharacterController.Move stands on and is stopped by box colliders and enters triggers. Nothing is
// drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public struct LayerMask
    {
        static readonly string[] s_builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>();
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        /// <summary>The engine's built-in layers keep their numbers; the project's own layer names get
        /// the user layers 8..31 in the order they are first asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = Array.IndexOf(s_builtin, layerName);
            if (i >= 0) return i;
            lock (s_layers)
            {
                if (s_layers.TryGetValue(layerName, out i)) return i;
                if (s_layers.Count >= 24) return -1;
                i = 8 + s_layers.Count;
                s_layers[layerName] = i;
                return i;
            }
        }
        public static string LayerToName(int layer)
        {
            if (layer >= 0 && layer < s_builtin.Length) return s_builtin[layer];
            lock (s_layers)
                foreach (KeyValuePair<string, int> kv in s_layers)
                    if (kv.Value == layer) return kv.Key;
            return "";
        }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                // NameToLayer hands out a user layer for each new name until 24 are taken, so any
                // non-empty name sets a bit here, unlike Unity, where an undefined name adds
                // nothing; "Water" then a first-asked "Enemy" gives 1<<4 | 1<<8 = 272.
                if (l >= 0) m |= 1 << l;
            }
            return m;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public int triangleIndex { get { return -1; } }
        public Vector2 textureCoord { get { return Vector2.zero; } }
        public Vector2 textureCoord2 { get { return Vector2.zero; } }
        public Vector2 lightmapCoord { get { return Vector2.zero; } }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        /// <summary>
        /// contacts is always empty and impulse always zero here, whereas Unity fills them from the
        /// collision.
        /// </summary>
        public ContactPoint[] contacts { get { return new ContactPoint[0]; } }
        public Vector3 impulse { get { return Vector3.zero; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static Vector3 gravity { get; set; }
        public static float bounceThreshold { get; set; }
        public static int solverIterationCount { get; set; }

        static Physics() { gravity = new Vector3(0f, -9.81f, 0f); }

        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
        public static bool Raycast(Ray ray) { RaycastHit hit; return Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance) { RaycastHit hit; return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit hit; return Raycast(ray, out hit, distance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        /// <summary>The nearest box collider the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(new Ray(origin, direction), Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(new Ray(origin, direction), distance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layermask) { return RaycastAll(new Ray(origin, direction), distance, layermask); }
        /// <summary>The enabled box colliders of active objects on the mask's layers (triggers too, as the
        /// engine's raycasts hit them) that the ray enters within the distance, nearest first; a box the
        /// ray starts in is not met.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in (Collider[])Runtime.FindObjects(typeof(Collider), false))
            {
                BoxCollider box = c as BoxCollider;
                if (box == null || !box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                // In the box's own space it spans center -/+ size/2 (Bounds); the hit is carried back.
                Matrix4x4 toLocal = box.transform.worldToLocalMatrix;
                Ray local = new Ray(toLocal.MultiplyPoint3x4(ray.origin), toLocal.MultiplyVector(ray.direction));
                Bounds space = new Bounds(box.center, box.size);
                float along;
                if (space.Contains(local.origin) || !space.IntersectRay(local, out along)) continue;
                float enter = Vector3.Distance(ray.origin, box.transform.TransformPoint(local.GetPoint(along)));
                if (enter > distance) continue;
                // Only point, distance and collider are set, so normal stays zero, whereas Unity's
                // hit carries the normal of the face that was struck.
                hits.Add(new RaycastHit { point = ray.GetPoint(enter), distance = enter, collider = box });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>
        /// These casts and overlap tests return false or an empty array without looking at any
        /// collider, unlike Unity; only Raycast and RaycastAll find colliders.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end) { return false; }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return false; }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { hitInfo = new RaycastHit(); return false; }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Ray ray, float radius) { return false; }
        public static bool SphereCast(Ray ray, float radius, float distance) { return false; }
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance, int layerMask) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask) { return new RaycastHit[0]; }
        public static bool CheckSphere(Vector3 position, float radius) { return false; }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return false; }
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius) { return false; }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }

        /// <summary>
        /// Ignoring is not recorded: these calls do nothing, and GetIgnoreLayerCollision gives
        /// false even after IgnoreLayerCollision(a, b, true), where Unity gives true.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { }
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return false; }
    }

    public sealed class PhysicMaterial : Object
    {
        public float dynamicFriction { get; set; }
        public float staticFriction { get; set; }
        public float bounciness { get; set; }
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        bool m_enabled = true;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        /// <summary>
        /// Capsule and mesh colliders keep this zero-size box at the transform's position, unlike
        /// Unity, whose bounds enclose the collider's shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        /// <summary>
        /// This always misses, unlike Unity, which tests the ray against this collider.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public BoxCollider() { size = Vector3.one; }
        public override Bounds bounds
        {
            // Rotation is not applied, so a rotated box keeps its unrotated extents in Move and
            // the trigger tests, whereas Unity's world bounds enclose the rotated box.
            get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
        }
        public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; }
        public SphereCollider() { radius = 0.5f; }
        /// <summary>
        /// The radius ignores the transform's scale here, unlike Unity.
        /// </summary>
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * radius * 2f); } }
    }

    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; }
        public float height { get; set; }
        public int direction { get; set; }
        public CapsuleCollider() { radius = 0.5f; height = 2f; direction = 1; }
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        public bool smoothSphereCollisions { get; set; }
    }

    /// <summary>Moves on the solid box colliders of the scene: a move down stops on the top of a box
    /// under the controller (isGrounded), a move into a box taller than a step is stopped at the side,
    /// and the trigger colliders the controller comes into get OnTriggerEnter (and OnTriggerExit when
    /// it leaves), as both objects do in the engine. Colliders under a camera are the UI's (NGUI keeps
    /// its widgets there, on layers the world does not collide with) and are left out.</summary>
    public class CharacterController : Collider
    {
        Vector3 m_velocity;
        readonly List<Collider> m_inside = new List<Collider>();
        public float radius { get; set; }
        public float height { get; set; }
        public Vector3 center { get; set; }
        public float slopeLimit { get; set; }
        public float stepOffset { get; set; }
        public bool detectCollisions { get; set; }
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get { return m_velocity; } }
        public CollisionFlags collisionFlags { get; private set; }
        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, new Vector3(radius * 2f, height, radius * 2f)); }
        }

        public CharacterController() { radius = 0.5f; height = 2f; slopeLimit = 45f; stepOffset = 0.3f; detectCollisions = true; }

        /// <summary>
        /// Unlike Unity's swept capsule, the move only checks whether the end point's x and z fall
        /// inside each box; radius and slopeLimit go unused and OnControllerColliderHit is never
        /// sent. Any top up to middle is stepped onto, not just steps up to stepOffset: with
        /// center.y 1, height 2, stepOffset 0.3 and from.y = to.y = 0, foot is 0 and middle 1.3, so
        /// a box top at 1.0 lifts the controller to y 1.0.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            float foot = center.y - height * 0.5f;
            float middle = Mathf.Max(from.y, to.y) + center.y + stepOffset;
            CollisionFlags flags = CollisionFlags.None;
            float ground = float.NegativeInfinity;
            foreach (Collider c in (Collider[])Runtime.FindObjects(typeof(Collider), false))
            {
                if (c.isTrigger || !c.enabled || !(c is BoxCollider) || c.transform.IsChildOf(transform) || c.GetComponentInParent<Camera>() != null) continue;
                Bounds b = c.bounds;
                if (to.x < b.min.x || to.x > b.max.x || to.z < b.min.z || to.z > b.max.z) continue;
                float top = b.max.y;
                // A top between the controller's bottom and its middle (plus a step) is stood on;
                // a box reaching higher that the controller overlaps stops it at the side.
                if (top >= to.y + foot - 0.001f && top <= middle) ground = Mathf.Max(ground, top);
                else if (top > middle && b.min.y < to.y + foot + height)
                {
                    // A blocked move loses its whole horizontal part, where Unity slides the
                    // controller along the wall.
                    to.x = from.x;
                    to.z = from.z;
                    flags |= CollisionFlags.Sides;
                }
            }
            if (!float.IsNegativeInfinity(ground))
            {
                to.y = ground - foot;
                flags |= CollisionFlags.Below;
            }
            transform.position = to;
            m_velocity = Time.deltaTime > 0f ? (to - from) / Time.deltaTime : Vector3.zero;
            collisionFlags = flags;
            isGrounded = (flags & CollisionFlags.Below) != 0;
            Triggers();
            return flags;
        }
        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime + Physics.gravity * Time.deltaTime);
            return isGrounded;
        }

        /// <summary>
        /// Triggers are checked only when this controller moves, and OnTriggerStay is never sent,
        /// unlike Unity, which sends it each physics step while the two overlap.
        /// </summary>
        void Triggers()
        {
            Bounds mine = bounds;
            List<Collider> now = new List<Collider>();
            foreach (Collider c in (Collider[])Runtime.FindObjects(typeof(Collider), false))
                if (c != this && c.isTrigger && c.enabled && c.GetComponentInParent<Camera>() == null && mine.Intersects(c.bounds)) now.Add(c);
            foreach (Collider c in m_inside)
                if (c && !now.Contains(c)) Touch("OnTriggerExit", c);
            foreach (Collider c in now)
                if (!m_inside.Contains(c)) Touch("OnTriggerEnter", c);
            m_inside.Clear();
            m_inside.AddRange(now);
        }

        void Touch(string message, Collider trigger)
        {
            trigger.gameObject.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
            if (this) gameObject.SendMessage(message, trigger, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
        public float moveLength { get; internal set; }
    }

    public sealed class Rigidbody : Component
    {
        /// <summary>
        /// Nothing simulates the body here: velocity, gravity and the AddForce and AddTorque calls
        /// never move it, unlike Unity; only position, rotation, MovePosition and MoveRotation
        /// change the transform.
        /// </summary>
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public float mass { get; set; }
        public bool useGravity { get; set; }
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool detectCollisions { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public Rigidbody() { mass = 1f; useGravity = true; detectCollisions = true; angularDrag = 0.05f; }

        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void AddForce(Vector3 force) { }
        public void AddForce(Vector3 force, ForceMode mode) { }
        public void AddForce(float x, float y, float z) { }
        public void AddRelativeForce(Vector3 force) { }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { }
        public void AddTorque(Vector3 torque) { }
        public void AddTorque(Vector3 torque, ForceMode mode) { }
        public void AddExplosionForce(float force, Vector3 position, float radius) { }
        public void Sleep() { }
        public void WakeUp() { }
        public bool IsSleeping() { return true; }
    }
}
