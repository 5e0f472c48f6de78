/*
 * Flashes the unit's skinned mesh with a colored emission that fades to zero over _glowTime
 * whenever the unit takes damage, and can also spawn a particle prefab. Initialize finds the
 * renderer material, checks the prefab and subscribes to the speed regulator's DamageTaken and the
 * invisibility ultimate's start; Destroy unhooks both. OnDamageTaken sets full glow and starts
 * ShowEmission on the unit controller, which lowers the emission each frame from the countdown in
 * _glowTimeRemaining. The invisibility start sets that countdown to zero so the fade ends on its
 * next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.Client.FX.Character
{
    [Serializable]
    public class FXIncomingDamage : ICharacterFX
    {
        [SerializeField]
        private float _glowTime;

        [SerializeField]
        private float _maximumEmissionValue;

        [SerializeField]
        private Color _glowColor;

        [SerializeField]
        private GameObject _effectPrefab;
        [SerializeField] private Transform _parent;

        private float _effectLifeTime;
        private float _glowTimeRemaining;
        /// <summary>
        /// Renderer.material gives this renderer its own material instance, so the glow changes
        /// only this unit and not other users of the shared asset.
        /// </summary>
        private Material _material;
        private UnitController _unitController;

        public void Initialize(UnitController unitController)
        {
            // Assigned before the checks below, so Destroy still runs its unhooking after an early
            // return; removing a handler that was never added has no effect.
            _unitController = unitController;
            SkinnedMeshRenderer skinnedMeshRenderer = _unitController.transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinnedMeshRenderer == null)
            {
                Debug.LogError("FXIncomingDamage: Unable to find SkinnedMeshRenderer");
                return;
            }

            if (_effectPrefab == null)
            {
                Debug.LogError("FXIncomingDamage: effect prefab not assigned");
                return;
            }

            ParticleSystem[] particleSystems = _effectPrefab.GetComponentsInChildren<ParticleSystem>(true);
            if (particleSystems == null || particleSystems.Length == 0)
            {
                Debug.LogError("FXIncomingDamage: effect prefab doesn't have particle systems");
                return;
            }

            if (_parent == null)
            {
                Debug.LogWarning("FXIncomingDamage: parrent not assigned\nUsing champion transform instead");
                _parent = unitController.transform;
            }

            _material = skinnedMeshRenderer.GetComponent<Renderer>().material;
            _effectLifeTime = particleSystems.GetMaximalLifetime();
            _unitController.SpeedRegulator.DamageTaken += OnDamageTaken;
            _unitController.Invisibility.UltEffectStarted += InvisibilityOnUltEffectStarted;
        }

        private void InvisibilityOnUltEffectStarted()
        {
            _glowTimeRemaining = 0;
        }

        /// <summary>
        /// Example: with _glowTime 0.5 and _maximumEmissionValue 4, after 0.1 s the remaining time
        /// is 0.4, t is 1 - 0.4 / 0.5 = 0.2 and the emission is 3.2. On the last frame the
        /// remaining time can drop below zero, t goes above 1 and Mathf.Lerp clamps it, which gives
        /// 0.
        /// </summary>
        private IEnumerator ShowEmission()
        {
            // Every coroutine started by an earlier hit that is still running also subtracts from
            // this same counter.
            while (_glowTimeRemaining > 0)
            {
                _glowTimeRemaining -= Time.deltaTime;
                float emissionValue = Mathf.Lerp(_maximumEmissionValue, 0, 1f - (_glowTimeRemaining / _glowTime));
                _material.SetFloat("_emission", emissionValue);
                yield return null;
            }

            // Clears any negative remainder and leaves the material with no glow: zero emission
            // and a black color.
            _glowTimeRemaining = 0;
            _material.SetFloat("_emission", 0);
            _material.SetColor("_color", Color.black);
        }

        private void OnDamageTaken(bool showEffect)
        {
            // Each hit restarts the countdown at the full glow time and starts another coroutine
            // without stopping the ones already running.
            _glowTimeRemaining = _glowTime;
            _material.SetFloat("_emission", _maximumEmissionValue);
            _material.SetColor("_color", _glowColor);
            _unitController.StartCoroutine(ShowEmission());

            // showEffect controls only the particle copy; the glow runs on every hit.
            if (showEffect)
            {
                GameObject effectInstance = UnityEngine.Object.Instantiate(_effectPrefab) as GameObject;
                if (effectInstance == null)
                {
                    Debug.LogError("FXIncomingDamage: unable to instantiate effect");
                    return;
                }
                effectInstance.transform.SetParent(_parent, false);
                UnityEngine.Object.Destroy(effectInstance, _effectLifeTime);
            }
        }

        public void Destroy()
        {
            if (_unitController == null)
            {
                return;
            }
            
            _unitController.SpeedRegulator.DamageTaken -= OnDamageTaken;
            _unitController.Invisibility.UltEffectStarted -= InvisibilityOnUltEffectStarted;
        }
    }
}
