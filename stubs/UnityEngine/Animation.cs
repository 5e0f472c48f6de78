// Stand-in for the Unity engine (not the engine): Animator, Animation, particle systems, audio,
// colliders and physics. They keep the values set on them; nothing is animated, emitted, played or
// simulated.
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
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public sealed class MeshCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    /// <summary>No physics is simulated: rays hit nothing.</summary>
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }
}
