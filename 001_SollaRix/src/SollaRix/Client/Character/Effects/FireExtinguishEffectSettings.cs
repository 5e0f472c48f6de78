/*
 * Plays a fire-extinguish particle effect for EffectLifetime seconds, then stops emission and
 * hides the object once the longest-lived particles have had time to expire. Two coroutines run on
 * the passed unit controller: DelayedDisable ends the active phase and DelayedFinalize hides the
 * object. Their handles are kept so a later Enable or Disable can stop whichever is pending, and
 * States records which one that is.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class FireExtinguishEffectSettings
    {
        /// <summary>
        /// Enabled is the idle state with the object hidden; Disabling means the lifetime timer is
        /// pending; Finalizing means emission is off and the hide timer is pending.
        /// </summary>
        private enum States
        {
            Enabled,
            Finalizing,
            Disabling
        }

        private const string DelayedDisableCoroutineName = "DelayedDisable";

        private const string DelayedFinalizeCoroutineName = "DelayedFinalize";

        public Transform Parent;

        public GameObject FireExtinguishEffectPrefab;

        public float EffectLifetime = 3f;

        private States _state;

        private GameObject _effectGameObject;

        private ParticleSystem[] _particleSystems;

        private float[] _particleSystemsEmissionRates;

        private float _maxLifetime;

        private Coroutine _delayedDisableCoroutine;

        private Coroutine _delayedFinalizeCoroutine;

        public void Initialize(UnitController unitController)
        {
            if (Parent == null)
            {
                Debug.LogError("Fire Extinguish Effect: parent transform not assigned");
                // A missing Parent is logged and replaced with the unit's transform, while a
                // missing prefab stops setup.
                Parent = unitController.transform;
            }
            if (FireExtinguishEffectPrefab == null)
            {
                Debug.LogError("Fire Extinguish Effect: effect prefab not assigned");
                return;
            }
            _effectGameObject = (GameObject)UnityEngine.Object.Instantiate(FireExtinguishEffectPrefab);
            _effectGameObject.transform.parent = Parent;
            _effectGameObject.transform.localPosition = Vector3.zero;
            _effectGameObject.transform.localRotation = Quaternion.identity;
            _effectGameObject.transform.localScale = Vector3.one;
            _particleSystems = _effectGameObject.GetComponentsInChildren<ParticleSystem>(true);
            _particleSystemsEmissionRates = new float[_particleSystems.Length];
            _maxLifetime = 0f;
            // Emission rates are saved and zeroed, and _maxLifetime becomes the largest start
            // lifetime, e.g. 1.2 and 2.5 give 2.5, which is the wait before hiding.
            for (int i = 0; i < _particleSystems.Length; i++)
            {
                _particleSystemsEmissionRates[i] = _particleSystems[i].emissionRate;
                _particleSystems[i].emissionRate = 0f;
                if (_particleSystems[i].startLifetime > _maxLifetime)
                {
                    _maxLifetime = _particleSystems[i].startLifetime;
                }
            }
            _effectGameObject.SetActive(false);
            _state = States.Enabled;
        }

        public void Enable(UnitController unitController)
        {
            for (int i = 0; i < _particleSystems.Length; i++)
            {
                _particleSystems[i].emissionRate = _particleSystemsEmissionRates[i];
            }
            // Cancelling the pending timer lets a repeated Enable restart the lifetime: with
            // EffectLifetime 3, Enable at 0 s and again at 2 s stops emission at 5 s.
            if (_state == States.Disabling)
            {
                unitController.StopCoroutine(_delayedDisableCoroutine);
            }
            if (_state == States.Finalizing)
            {
                unitController.StopCoroutine(_delayedFinalizeCoroutine);
            }
            _effectGameObject.SetActive(true);
            Debug.Log("Fire Extinguish Enabled");
            _state = States.Disabling;
            _delayedDisableCoroutine = unitController.StartCoroutine(DelayedDisable(unitController, EffectLifetime));
        }

        public void Disable(UnitController unitController)
        {
            if (_state == States.Disabling)
            {
                unitController.StopCoroutine(_delayedDisableCoroutine);
            }
            // In the idle state there is nothing to stop, so the call changes nothing.
            if (_state != States.Enabled)
            {
                for (int i = 0; i < _particleSystems.Length; i++)
                {
                    _particleSystems[i].emissionRate = 0f;
                }
                Debug.Log("Fire Extinguish Fading");
                _state = States.Finalizing;
                _delayedFinalizeCoroutine = unitController.StartCoroutine(DelayedFinalize(_maxLifetime));
            }
        }

        private IEnumerator DelayedDisable(UnitController unitController, float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            Disable(unitController);
        }

        private IEnumerator DelayedFinalize(float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            Debug.Log("Fire Extinguish Stoped");
            _effectGameObject.SetActive(false);
            // Going back to Enabled marks the effect idle, so the next Enable starts from a hidden
            // object.
            _state = States.Enabled;
        }
    }
}
