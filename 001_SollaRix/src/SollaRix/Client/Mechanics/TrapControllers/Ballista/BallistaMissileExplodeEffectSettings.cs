/*
 * Manages a pooled particle explosion. Initialize spawns the prefab as a hidden root object with
 * every emission rate saved and then zeroed. Enable moves the object to the caller and starts
 * EffectProcessor, which restores emission for one frame and then keeps the object visible until
 * the longest-lived particles can expire. IsEnabled stays true until that fade ends, and the
 * missile uses it to delay reuse.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.TrapControllers.Ballista
{
    [Serializable]
    public sealed class BallistaMissileExplodeEffectSettings: ITrapVisualEffect
    {
        enum State { Enabled, Fading, Disabled }

        public GameObject Prefab;

        private GameObject _effectObj;
        private State _state;
        private ParticleSystem[] _systems;
        private float[] _emissions;
        private float _maxLifetime;
        private MonoBehaviour _coroutineTargetController;

        public bool IsEnabled { get { return _state != State.Disabled; } }

        public void Initialize(TrapControllerBase controller)
        {
            if (Prefab == null)
            {
                Debug.LogError("Prefab reference missing", controller);
                return;
            }

            _effectObj = UnityEngine.Object.Instantiate(Prefab);
            List<float> emissions = new List<float>();
            _systems = _effectObj.GetComponentsInChildren<ParticleSystem>(true);
            // Coroutines run on this added component, so they keep going after the missile that
            // called Enable deactivates itself.
            _coroutineTargetController = _effectObj.AddComponent<Dummy>();
            foreach (var sys in _systems)
            {
                emissions.Add(sys.emissionRate);
                sys.emissionRate = 0.0f;
            }
            _emissions = emissions.ToArray();
            // _maxLifetime becomes the largest startLifetime among the systems; the fade waits for
            // this long.
            Array.ForEach(_systems, sys =>
            {
                _maxLifetime = (sys.startLifetime > _maxLifetime) ? sys.startLifetime : _maxLifetime;
            });
            _state = State.Disabled;
            _effectObj.SetActive(false);
        }

        /// <summary>
        /// From Disabled, this shows the object and starts a coroutine. While a coroutine is
        /// already running, it only sets Enabled again, and the running coroutine restarts its
        /// timer.
        /// </summary>
        public void Enable(TrapControllerBase controller)
        {
            _effectObj.transform.position = controller.transform.position;
            _effectObj.transform.rotation = controller.transform.rotation;
            if (_state == State.Disabled)
            {
                _state = State.Enabled;
                _effectObj.SetActive(true);
                _coroutineTargetController.StartCoroutine(EffectProcessor());
            }
            _state = State.Enabled;
        }

        public void Disable(TrapControllerBase controller) { _state = State.Fading; }

        public void Destroy() {  UnityEngine.Object.Destroy(_effectObj); }

        private IEnumerator EffectProcessor()
        {
            float effectTime = _maxLifetime;
            bool firstTime = true;
            while (_state != State.Disabled)
            {
                switch (_state)
                {
                    // Emission is restored here and zeroed on the next frame, which gives a
                    // one-frame burst.
                    case State.Enabled:
                        _state = State.Fading;
                        effectTime = _maxLifetime;
                        for (int ctr = 0; ctr < _systems.Length; ctr++)
                            _systems[ctr].emissionRate = _emissions[ctr];
                        break;
                    case State.Fading:
                        if (firstTime)
                        {
                            Array.ForEach(_systems, sys => sys.emissionRate = 0.0f);
                            firstTime = false;
                        }

                        // For example, a longest lifetime of 1.5 s keeps the object visible for
                        // about 1.5 s after the burst, then hides it and marks it Disabled.
                        if (effectTime < 0)
                        {
                            _state = State.Disabled;
                            _effectObj.SetActive(false);
                            yield break;
                        }
                        effectTime -= Time.deltaTime;
                        break;
                    default:
                        break;
                }
                yield return null;
            }
        }
    }
}
