// Stand-in for the Unity engine (not the engine): Animator, Animation, particle systems, audio,
// colliders and physics. They keep the values set on them; nothing is animated, emitted or played.
// Rays hit the box and sphere colliders of live, active objects, and trigger colliders that start,
// stay and stop overlapping get their messages on the fixed step; nothing moves by physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps its parameters, layer weights and the state last played.</summary>
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, bool> m_Triggers = new Dictionary<int, bool>();
        private readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        private int m_StateHash;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name) hash = (hash ^ c) * 16777619;
                return hash;
            }
        }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { m_Triggers[id] = true; }
        public void ResetTrigger(int id) { m_Triggers.Remove(id); }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }

        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { m_Floats[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }

        public float GetFloat(int id)
        {
            float value;
            return m_Floats.TryGetValue(id, out value) ? value : 0f;
        }

        public float GetLayerWeight(int layerIndex)
        {
            float value;
            return m_LayerWeights.TryGetValue(layerIndex, out value) ? value : layerIndex == 0 ? 1f : 0f;
        }

        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }

        public void Play(int stateNameHash, int layer, float normalizedTime) { m_StateHash = stateNameHash; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_StateHash); }
    }

    public struct AnimatorStateInfo
    {
        private readonly int m_NameHash;

        internal AnimatorStateInfo(int nameHash) { m_NameHash = nameHash; }

        public int nameHash { get { return m_NameHash; } }

        public bool IsName(string name) { return Animator.StringToHash(name) == m_NameHash; }
    }

    /// <summary>Script attached to an animator state; the stand-in animator never enters a state, so these are not called.</summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists) { return !ReferenceEquals(exists, null); }
    }

    public sealed class AnimationState : TrackedReference
    {
        public float length;
        public float normalizedTime;
        public float speed = 1f;
        public string name;
    }

    public sealed class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>Keeps a state per clip name; Play only marks the animation as playing.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        public AnimationClip clip;

        public bool isPlaying { get; private set; }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!m_States.TryGetValue(name, out state)) m_States[name] = state = new AnimationState { name = name };
                return state;
            }
        }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        /// <summary>The states asked for by name so far, the default clip's first.</summary>
        public IEnumerator GetEnumerator()
        {
            if (clip != null) this[clip.name].length = clip.length;
            return m_States.Values.OrderBy(st => clip == null || st.name != clip.name).ToList().GetEnumerator();
        }
    }

    public sealed class ParticleSystem : Component
    {
        public float emissionRate;
        public float startLifetime = 5f;
        public float duration = 5f;
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The collider in world space as an oriented box or a sphere; false when it has no shape here.</summary>
        internal virtual bool GetShape(out PhysicsShape shape)
        {
            shape = default(PhysicsShape);
            return false;
        }

        /// <summary>Enabled, on a live, active object and not destroyed.</summary>
        internal bool IsLive { get { return enabled && !m_Destroyed && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool GetShape(out PhysicsShape shape)
        {
            Transform t = transform;
            Quaternion rotation = t.rotation;
            Vector3 scaled = Vector3.Scale(size, t.lossyScale) * 0.5f;
            shape = new PhysicsShape
            {
                Center = t.TransformPoint(center),
                Axes = new[] { rotation * Vector3.right, rotation * Vector3.up, rotation * Vector3.forward },
                Half = new[] { Mathf.Abs(scaled.x), Mathf.Abs(scaled.y), Mathf.Abs(scaled.z) }
            };
            return true;
        }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override bool GetShape(out PhysicsShape shape)
        {
            Vector3 scale = transform.lossyScale;
            float largest = Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            shape = new PhysicsShape { Center = transform.TransformPoint(center), Radius = Mathf.Abs(radius) * largest };
            return true;
        }
    }

    /// <summary>Holds no mesh here (the client gives it none), so it has no shape: rays and triggers pass it.</summary>
    public sealed class MeshCollider : Collider
    {
    }

    /// <summary>A collider in world space: an oriented box (Axes and Half set) or a sphere (Radius).</summary>
    internal struct PhysicsShape
    {
        public Vector3 Center;
        public Vector3[] Axes;
        public float[] Half;
        public float Radius;

        public bool IsBox { get { return Axes != null; } }

        /// <summary>The radius of a sphere around the shape.</summary>
        public float Bound { get { return IsBox ? Mathf.Sqrt(Half[0] * Half[0] + Half[1] * Half[1] + Half[2] * Half[2]) : Radius; } }

        /// <summary>The point in the box's own axes, relative to its center.</summary>
        public float[] Local(Vector3 point)
        {
            Vector3 d = point - Center;
            return new[] { Vector3.Dot(d, Axes[0]), Vector3.Dot(d, Axes[1]), Vector3.Dot(d, Axes[2]) };
        }
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    /// <summary>
    /// Rays against the box and sphere colliders of live, active objects, and the trigger messages of
    /// overlapping colliders, as the engine sends them on each fixed step. Nothing moves by physics.
    /// </summary>
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        private static readonly Dictionary<long, Collider[]> s_Touching = new Dictionary<long, Collider[]>();

        /// <summary>Every collider the ray enters within maxDistance, nearest first (a ray that starts inside a collider does not hit it).</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(ray.origin, ray.direction, maxDistance, layerMask);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            direction = direction.normalized;
            if (direction == Vector3.zero) return hits.ToArray();
            foreach (Collider collider in LiveColliders())
            {
                PhysicsShape shape;
                if ((layerMask & (1 << collider.gameObject.layer)) == 0 || !collider.GetShape(out shape)) continue;
                float distance;
                Vector3 normal;
                if (!Intersect(shape, origin, direction, out distance, out normal) || distance > maxDistance) continue;
                hits.Add(new RaycastHit { collider = collider, distance = distance, point = origin + direction * distance, normal = normal });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        private static IEnumerable<Collider> LiveColliders()
        {
            return EngineHost.FindObjects(typeof(Collider), false).Cast<Collider>().Where(c => c.enabled);
        }

        private static bool Intersect(PhysicsShape shape, Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            if (!shape.IsBox)
            {
                Vector3 toOrigin = origin - shape.Center;
                float b = Vector3.Dot(toOrigin, direction);
                float c = toOrigin.sqrMagnitude - shape.Radius * shape.Radius;
                if (c <= 0f || b > 0f || b * b - c < 0f) return false;
                distance = -b - Mathf.Sqrt(b * b - c);
                normal = (origin + direction * distance - shape.Center).normalized;
                return true;
            }
            float[] o = shape.Local(origin);
            float[] d = { Vector3.Dot(direction, shape.Axes[0]), Vector3.Dot(direction, shape.Axes[1]), Vector3.Dot(direction, shape.Axes[2]) };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1E-08f)
                {
                    if (Mathf.Abs(o[i]) > shape.Half[i]) return false;
                    continue;
                }
                float t1 = (-shape.Half[i] - o[i]) / d[i], t2 = (shape.Half[i] - o[i]) / d[i];
                if (Mathf.Min(t1, t2) > enter)
                {
                    enter = Mathf.Min(t1, t2);
                    normal = shape.Axes[i] * (d[i] > 0f ? -1f : 1f);
                }
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            if (enter < 0f || enter > exit) return false;
            distance = enter;
            return true;
        }

        #region Triggers

        /// <summary>
        /// One fixed step's trigger messages: OnTriggerEnter for pairs that began to overlap, OnTriggerStay
        /// for those still overlapping, OnTriggerExit for those that parted, to every behaviour on each of
        /// the two objects. A pair needs one trigger collider; the engine also asks for a Rigidbody on one of
        /// them, but no object of the client (neither its code nor its data) holds one, so that rule would
        /// keep every trap, loot sack and missile from firing and is left out. A pair whose collider was
        /// destroyed, disabled or deactivated is dropped without a message, as in the engine.
        /// </summary>
        internal static void StepTriggers()
        {
            List<Collider> colliders = LiveColliders().ToList();
            if (s_Touching.Count == 0 && !colliders.Any(c => c.isTrigger)) return;
            var shapes = new List<KeyValuePair<Collider, PhysicsShape>>();
            foreach (Collider collider in colliders)
            {
                PhysicsShape shape;
                if (collider.GetShape(out shape)) shapes.Add(new KeyValuePair<Collider, PhysicsShape>(collider, shape));
            }

            // Each trigger is tested only against the shapes whose centers lie near it on x.
            KeyValuePair<Collider, PhysicsShape>[] sorted = shapes.OrderBy(p => p.Value.Center.x).ToArray();
            float[] xs = sorted.Select(p => p.Value.Center.x).ToArray();
            float largest = sorted.Length == 0 ? 0f : sorted.Max(p => p.Value.Bound);
            var touching = new Dictionary<long, Collider[]>();
            for (int i = 0; i < sorted.Length; i++)
            {
                Collider a = sorted[i].Key;
                if (!a.isTrigger) continue;
                float reach = sorted[i].Value.Bound + largest;
                int first = Array.BinarySearch(xs, xs[i] - reach);
                for (int j = first < 0 ? ~first : first; j < sorted.Length && xs[j] <= xs[i] + reach; j++)
                {
                    Collider b = sorted[j].Key;
                    if (j == i || b.isTrigger && j < i || a.gameObject == b.gameObject || !Overlap(sorted[i].Value, sorted[j].Value)) continue;
                    long key = a.GetHashCode() < b.GetHashCode() ? ((long)a.GetHashCode() << 32) | (uint)b.GetHashCode() : ((long)b.GetHashCode() << 32) | (uint)a.GetHashCode();
                    touching[key] = new[] { a, b };
                }
            }

            foreach (KeyValuePair<long, Collider[]> pair in s_Touching.ToArray())
                if (!touching.ContainsKey(pair.Key)) SendTrigger(pair.Value, "OnTriggerExit");
            foreach (KeyValuePair<long, Collider[]> pair in touching)
                SendTrigger(pair.Value, s_Touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            s_Touching.Clear();
            foreach (KeyValuePair<long, Collider[]> pair in touching) s_Touching[pair.Key] = pair.Value;
        }

        internal static void Reset() { s_Touching.Clear(); }

        private static void SendTrigger(Collider[] pair, string message)
        {
            SendTrigger(pair[0], pair[1], message);
            SendTrigger(pair[1], pair[0], message);
        }

        /// <summary>The message to every behaviour on the collider's object, disabled ones too (as the engine does), while both colliders live.</summary>
        private static void SendTrigger(Collider self, Collider other, string message)
        {
            foreach (Component c in self.gameObject.m_Components.ToArray())
            {
                if (!self.IsLive || !other.IsLive) return;
                var behaviour = c as MonoBehaviour;
                if (behaviour != null && !behaviour.m_Destroyed && behaviour.m_Awoken) EngineHost.Send(behaviour, message, other);
            }
        }

        private static bool Overlap(PhysicsShape a, PhysicsShape b)
        {
            float reach = a.Bound + b.Bound;
            if ((a.Center - b.Center).sqrMagnitude >= reach * reach) return false;
            if (!a.IsBox && !b.IsBox) return (a.Center - b.Center).sqrMagnitude < (a.Radius + b.Radius) * (a.Radius + b.Radius);
            if (!a.IsBox || !b.IsBox)
            {
                PhysicsShape box = a.IsBox ? a : b, sphere = a.IsBox ? b : a;
                float[] p = box.Local(sphere.Center);
                float squared = 0f;
                for (int i = 0; i < 3; i++)
                {
                    float outside = Mathf.Abs(p[i]) - box.Half[i];
                    if (outside > 0f) squared += outside * outside;
                }
                return squared < sphere.Radius * sphere.Radius;
            }
            // Separating axes: the six face normals and the nine edge cross products.
            var axes = new List<Vector3>(a.Axes.Concat(b.Axes));
            foreach (Vector3 x in a.Axes)
                foreach (Vector3 y in b.Axes)
                {
                    Vector3 cross = Vector3.Cross(x, y);
                    if (cross.sqrMagnitude > 1E-06f) axes.Add(cross.normalized);
                }
            Vector3 between = b.Center - a.Center;
            foreach (Vector3 axis in axes)
                if (Mathf.Abs(Vector3.Dot(between, axis)) >= Extent(a, axis) + Extent(b, axis)) return false;
            return true;
        }

        private static float Extent(PhysicsShape box, Vector3 axis)
        {
            float extent = 0f;
            for (int i = 0; i < 3; i++) extent += box.Half[i] * Mathf.Abs(Vector3.Dot(box.Axes[i], axis));
            return extent;
        }

        #endregion
    }
}
