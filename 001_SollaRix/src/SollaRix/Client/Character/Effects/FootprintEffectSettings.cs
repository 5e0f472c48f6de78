/*
 * Keeps a footstep particle effect under Parent, turned on as soon as setup finishes, and lets it
 * be faded out and back on. Disable stops emission and, after the particles' start lifetime, hides
 * the object through a coroutine on the controller. The _isRunning_EffectFadeout flag blocks a
 * second fade and lets Enable cancel a pending hide.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class FootprintEffectSettings
    {
        public Transform Parent;

        public GameObject PrefabGroungSteps;

        [NonSerialized]
        [HideInInspector]
        public GameObject GroundStepsObj;

        private bool _isRunning_EffectFadeout;

        private ParticleSystem _particleSystem;

        private float _baseEmissionRate;

        public void Initialize()
        {
            if (PrefabGroungSteps == null)
            {
                Debug.LogError("FootprintEffectSettings: Prefab reference missing");
            }
            else if (Parent == null)
            {
                Debug.LogError("FootprintEffectSettings: Parent reference missing");
            }
            else
            {
                GroundStepsObj = (GameObject)UnityEngine.Object.Instantiate(PrefabGroungSteps);
                GroundStepsObj.transform.parent = Parent;
                GroundStepsObj.transform.localPosition = Vector3.zero;
                GroundStepsObj.transform.localRotation = Quaternion.identity;
                GroundStepsObj.transform.localScale = Vector3.one;
                // Only the first particle system found is controlled; without one, the object is
                // still created and shown.
                _particleSystem = GroundStepsObj.GetComponentInChildren<ParticleSystem>();
                if (_particleSystem == null)
                {
                    Debug.LogWarning("FootprintEffectSettings: No particle system");
                }
                else
                {
                    _baseEmissionRate = _particleSystem.emissionRate;
                }
                // Footprints are visible right after setup.
                Enable();
            }
        }

        internal void Disable(UnitController controller)
        {
            if (GroundStepsObj != null)
            {
                // A fade starts only for a shown object with no fade already under way.
                if (GroundStepsObj.activeSelf && !_isRunning_EffectFadeout)
                {
                    controller.StartCoroutine(TrapEffectFadeOut());
                }
            }
            else
            {
                Debug.LogError("GroundStepObj is null");
            }
        }

        internal void Enable()
        {
            // Clearing the flag first makes a fade still waiting in TrapEffectFadeOut skip its
            // SetActive(false), so a later Enable wins over an earlier Disable.
            _isRunning_EffectFadeout = false;
            if (GroundStepsObj != null)
            {
                if (!GroundStepsObj.activeSelf)
                {
                    GroundStepsObj.SetActive(true);
                }
                if (_particleSystem != null)
                {
                    _particleSystem.emissionRate = _baseEmissionRate;
                }
            }
            else
            {
                Debug.LogError("GroundStepObj is null");
            }
        }

        private IEnumerator TrapEffectFadeOut()
        {
            if (_isRunning_EffectFadeout || !GroundStepsObj)
            {
                yield break;
            }
            _isRunning_EffectFadeout = true;
            // A negative start lifetime counts as 0; otherwise the wait covers particles already
            // emitted, e.g. 1.5 s.
            float maxLifetime = ((_particleSystem.startLifetime >= 0f) ? _particleSystem.startLifetime : 0f);
            _particleSystem.emissionRate = 0f;
            yield return new WaitForSeconds(maxLifetime);
            // The flag is false here only if Enable ran during the wait, in which case the object
            // stays visible.
            if (_isRunning_EffectFadeout)
            {
                GroundStepsObj.SetActive(false);
            }
            _isRunning_EffectFadeout = false;
        }
    }
}
