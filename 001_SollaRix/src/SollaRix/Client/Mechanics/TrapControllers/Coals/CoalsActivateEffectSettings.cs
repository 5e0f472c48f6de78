/*
 * Shows a sparks particle effect under ParentSparks for a coals trap. Initialize instantiates the
 * prefab as a hidden child with a neutral local transform and records each emission rate and the
 * longest particle lifetime. Enable restores those rates and shows the object. Disable runs
 * EffectProcessor, which zeroes emission, waits for the existing particles to expire and then
 * hides the object unless Enable was called in the meantime.
 */
using System;
using UnityEngine;
using System.Collections;

namespace SollaRix.Client.Mechanics.TrapControllers.Coals
{
    [Serializable]
    public sealed class CoalsActivateEffectSettings : ITrapVisualEffect
    {
        enum State { Enabled, Fading, Disabled }

        public Transform ParentSparks;
        public GameObject PrefabSparks;

        private State _state;
        private GameObject _effectObj;
        private ParticleSystem[] _systems;
        private float[] _emissions;
        private float _maxLifeTime;

        public bool IsEnabled { get { return _state != State.Disabled; } }

        /// <summary>
        /// Either missing reference logs and returns, leaving the effect object and the systems
        /// null; the later methods check for that.
        /// </summary>
        public void Initialize(TrapControllerBase controller)
        {
            if (ParentSparks == null)
            {
                Debug.LogError("CoalsActivateEffectSettings: ParentSparks missing");
                return;
            }
            if (PrefabSparks == null)
            {
                Debug.LogError("CoalsActivateEffectSettings: PrefabSparks missing");
                return;
            }
            _effectObj = UnityEngine.Object.Instantiate(PrefabSparks);
            _effectObj.transform.parent = ParentSparks;
            _effectObj.transform.localPosition = Vector3.zero;
            _effectObj.transform.localRotation = Quaternion.identity;
            _effectObj.transform.localScale = Vector3.one;
            _effectObj.SetActive(false);

            _systems = _effectObj.GetComponentsInChildren<ParticleSystem>(true);
            _emissions = new float[_systems.Length];
            for (int ctr = 0; ctr < _systems.Length; ctr++)
            {
                _emissions[ctr] = _systems[ctr].emissionRate;
                // _maxLifeTime becomes the largest startLifetime and sets the wait before hiding;
                // the emission rates are only recorded here, not zeroed.
                _maxLifeTime = _maxLifeTime < _systems[ctr].startLifetime ? _systems[ctr].startLifetime : _maxLifeTime;
            }
            _state = State.Disabled;
        }

        public void Enable(TrapControllerBase controller)
        {
            if (_systems != null)
                for (int ctr = 0; ctr < _systems.Length; ctr++)
                    _systems[ctr].emissionRate = _emissions[ctr];
            if (_effectObj != null)
                _effectObj.SetActive(true);
            _state = State.Enabled;
        }

        public void Disable(TrapControllerBase controller)
        {
            _state = State.Fading;
            // The coroutine runs on the controller, so it stops if the controller's GameObject is
            // deactivated during the fade.
            controller.StartCoroutine(EffectProcessor());
        }

        public void Destroy()
        {
            if (_effectObj != null)
                UnityEngine.Object.Destroy(_effectObj);
        }

        private IEnumerator EffectProcessor()
        {
            while (_state != State.Disabled)
            {
                switch (_state)
                {
                    case State.Enabled:
                        _state = State.Fading; break;
                    case State.Fading:
                        // For example, with a longest lifetime of 2 s the sparks stop emitting at
                        // once and the object hides 2 s later.
                        if (_systems != null)
                            Array.ForEach(_systems, sys => sys.emissionRate = 0.0f);
                        // An Enable during this wait keeps the sparks shown.
                        yield return new WaitForSeconds(_maxLifeTime);
                        if (_state == State.Enabled)
                            yield break;
                        if (_effectObj != null)
                            _effectObj.SetActive(false);
                        _state = State.Disabled; yield break;
                    default:
                        break;
                }
            }
            // Reached only when the coroutine starts with the state already Disabled.
            yield return null;
        }
    }
}
