/*
 * Drives the electroshock reaction on a character: a particle prefab under Parent, an extra
 * material on the skinned mesh whose _Intensities w channel is faded, and controller animation
 * states for the trap and the fall. Initialize builds the effect with emission off and w at 0.
 * Enable and Disable switch state, emission and animations, and one EffectProcessor coroutine,
 * started from Diasbled, does the per-frame fading. The fade-out is timed against a fixed window
 * so the material fades along with the ElectroshockOut animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class ElectroshockEffectSettings
    {
        /// <summary>
        /// Diasbled means no coroutine is running; Fade keeps the coroutine alive until its fade
        /// timer drops below zero.
        /// </summary>
        private enum State
        {
            Enabled,
            Fade,
            Diasbled
        }

        public Transform Parent;

        public GameObject Prefab;

        public Material EffectMaterial;

        public float EffectFadeInDuration = 2f;

        public float EffectFadeOutDuration = 2f;

        private State _state;

        private GameObject _effectObject;

        private float _effectTime;

        private UnitController _controller;

        private Material _effectMaterial;

        private float _fadeoutAnimationClipLength;

        private ParticleSystem[] _systems;

        private float[] _emissions;

        private int _intencitiesID;

        private Vector4 _intensitiesValue;

        public void Initialize(UnitController controller)
        {
            // Unlike the burning effect, a missing Parent stops setup here instead of falling back
            // to the controller.
            if (Prefab == null)
            {
                Debug.LogError("ElectroshockEffectSettings: Prefab reference missing");
            }
            else if (Parent == null)
            {
                Debug.LogError("ElectroshockEffectSettings: Parent reference missing");
            }
            else if (EffectMaterial == null)
            {
                Debug.LogError("ElectroshockEffectSettings: EffectMaterial reference missing");
            }
            else
            {
                _effectObject = (GameObject)UnityEngine.Object.Instantiate(Prefab);
                _effectObject.transform.parent = Parent;
                _effectObject.transform.localPosition = Vector3.zero;
                _effectObject.transform.localRotation = Quaternion.identity;
                _effectObject.transform.localScale = Vector3.one;
                _effectMaterial = (Material)UnityEngine.Object.Instantiate(EffectMaterial);
                _systems = _effectObject.GetComponentsInChildren<ParticleSystem>();
                List<float> list = new List<float>();
                ParticleSystem[] systems = _systems;
                // Each system's inspector emission rate is saved by index and then zeroed, so the
                // prefab stays idle until Enable copies _emissions[i] back to _systems[i].
                foreach (ParticleSystem particleSystem in systems)
                {
                    list.Add(particleSystem.emissionRate);
                    particleSystem.emissionRate = 0f;
                }
                _emissions = list.ToArray();
                _controller = controller;
                GameObject gameObject = null;
                // Only direct children are scanned; the last one with a SkinnedMeshRenderer gets
                // the appended material.
                foreach (Transform item in _controller.transform)
                {
                    Transform transform = item;
                    if (transform.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        gameObject = transform.gameObject;
                    }
                }
                if (gameObject == null)
                {
                    throw new Exception("BurningEffectSettings: Cant find geometry object in character prefab");
                }
                Material[] sharedMaterials = gameObject.GetComponent<Renderer>().sharedMaterials;
                int materialCount = sharedMaterials.Length;
                // One slot is added at the end of the material list, e.g. 2 materials become 3,
                // with the effect copy at index 2.
                Material[] extendedMaterials = new Material[materialCount + 1];
                Renderer component = gameObject.GetComponent<Renderer>();
                component.sharedMaterials.CopyTo(extendedMaterials, 0);
                extendedMaterials[materialCount] = _effectMaterial;
                component.sharedMaterials = extendedMaterials;
                _state = State.Diasbled;
                _intencitiesID = Shader.PropertyToID("_Intensities");
                // Only w changes at run time; x, y and z keep the values read here from the
                // material copy.
                _intensitiesValue = _effectMaterial.GetVector(_intencitiesID);
                _effectMaterial.SetVector(_intencitiesID, new Vector4(_intensitiesValue.x, _intensitiesValue.y, _intensitiesValue.z, 0f));
                _fadeoutAnimationClipLength = 0.333f;
            }
        }

        public void Enable()
        {
            // A second Enable while already active does nothing, so the animations are not
            // restarted.
            if (_state == State.Enabled)
            {
                return;
            }
            _controller.BeginExclusiveController(_controller.Straight, _controller.TrapElectroshock);
            _controller.BeginParallelController(_controller.Straight, _controller.Fall);
            _effectTime = EffectFadeOutDuration;
            // The coroutine is started only from Diasbled; from Fade, the running loop simply
            // returns to its Enabled branch.
            if (_state == State.Diasbled)
            {
                _state = State.Enabled;
                _controller.StartCoroutine(EffectProcessor());
            }
            for (int i = 0; i < _systems.Length; i++)
            {
                _systems[i].emissionRate = _emissions[i];
            }
            _state = State.Enabled;
        }

        public void Disable()
        {
            if (_state != State.Diasbled)
            {
                _state = State.Fade;
            }
            // While the death state is active the ElectroshockOut animation is skipped, but the
            // fade and the emission shutdown still happen.
            if (!_controller.Death.IsActive)
            {
                _controller.AnimatorController.SetState(AnimatorController.States.ElectroshockOut);
            }
            Array.ForEach(_systems, delegate (ParticleSystem sys)
            {
                sys.emissionRate = 0f;
            });
        }

        private IEnumerator EffectProcessor()
        {
            float effectMaterialIntencity = 0f;
            // fadeoutAnimationDuration is the smaller of the window length and
            // EffectFadeOutDuration, and the threshold is the part of the window before fading
            // starts. E.g. EffectFadeOutDuration 0.2 gives a duration of 0.2 and a threshold of
            // 0.133, so the material waits 0.133 s and then fades over 0.2 s. With the default of
            // 2, the threshold is 0 and the fade takes 0.333 s.
            float fadeoutAnimationDuration = ((_fadeoutAnimationClipLength - EffectFadeOutDuration < 0f) ? _fadeoutAnimationClipLength : EffectFadeOutDuration);
            float fadeoutAnimationTreshold = _fadeoutAnimationClipLength - fadeoutAnimationDuration;
            while (_state != State.Diasbled)
            {
                switch (_state)
                {
                    case State.Enabled:
                        if (effectMaterialIntencity < 1f)
                        {
                            effectMaterialIntencity = Mathf.Clamp01(effectMaterialIntencity + 1f / EffectFadeInDuration);
                            _effectMaterial.SetVector(_intencitiesID, new Vector4(_intensitiesValue.x, _intensitiesValue.y, _intensitiesValue.z, effectMaterialIntencity));
                        }
                        _effectTime -= Time.deltaTime;
                        break;
                    case State.Fade:
                        if (fadeoutAnimationTreshold > 0f)
                        {
                            fadeoutAnimationTreshold -= Time.deltaTime;
                        }
                        else
                        {
                            fadeoutAnimationDuration -= Time.deltaTime;
                            // w is the remaining fraction of the fade, e.g. 0.1 s left of 0.2
                            // gives 0.5.
                            _effectMaterial.SetVector(_intencitiesID, new Vector4(_intensitiesValue.x, _intensitiesValue.y, _intensitiesValue.z, Mathf.Clamp01(fadeoutAnimationDuration / Mathf.Min(_fadeoutAnimationClipLength, EffectFadeOutDuration))));
                        }
                        // The loop ends once the fade timer drops below zero, after which a new
                        // Enable starts a fresh coroutine.
                        if (fadeoutAnimationDuration < 0f)
                        {
                            _state = State.Diasbled;
                        }
                        break;
                }
                yield return null;
            }
        }
    }
}
