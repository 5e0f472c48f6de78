/*
 * Drives the burning look on a character: a particle prefab under Parent and an extra material on
 * the character's skinned mesh, whose _Intensities vector fades from 0 to 1 while burning and back
 * to 0 afterward. Initialize builds everything and leaves the effect hidden. Enable and Disable
 * change only the state, emission and sound. One EffectProcessor coroutine, run on the unit
 * controller, does the per-frame fading and hides the prefab when the fade-out ends. Initialize
 * must run first, since Enable and Disable use the cached particle system and controller.
 */
using SollaRix.Client.UI;
using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class BurningEffectSettings
    {
        /// <summary>
        /// Enabled fades in and then holds, Fade fades out, and Diasbled means hidden;
        /// EffectProcessor keeps looping until the state reaches Diasbled.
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

        [HideInInspector]
        public GameObject GameObject;

        public float FadeinDuration = 2f;

        public float FadeoutDuration = 2f;

        private State _state;

        private Material _effectMaterial;

        private int _intencityID;

        private UnitController _controller;

        private float _fadeinTime;

        private float _fadeoutTime;

        private ParticleSystem _particleSystem;

        private float _particleSystemEmissionRate;

        private float _maxLifetime;

        public void Initialize(UnitController controller)
        {
            if (Prefab == null)
            {
                Debug.LogError("BurningEffectSettings: Prefab reference missing");
            }
            else if (EffectMaterial == null)
            {
                Debug.LogError("BurningEffectSettings: EffectMaterial reference missing");
            }
            else
            {
                // A missing Parent is logged but does not stop setup: the effect falls back to the
                // controller's own transform.
                if (Parent == null)
                {
                    Debug.LogError("BurningEffectSettings: Parent reference missing");
                    Parent = controller.transform;
                }
                GameObject = (GameObject)UnityEngine.Object.Instantiate(Prefab);
                GameObject.transform.parent = Parent;
                GameObject.transform.localPosition = Vector3.zero;
                GameObject.transform.localRotation = Quaternion.identity;
                GameObject.SetActive(false);
                _effectMaterial = (Material)UnityEngine.Object.Instantiate(EffectMaterial);
                _controller = controller;
                GameObject gameObject = null;
                // Only direct children of the controller are scanned, and the last one carrying a
                // SkinnedMeshRenderer wins.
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
                // The renderer's material list is copied into an array one slot longer, with the
                // effect copy in the last slot, so the mesh draws once more with it; e.g. 2
                // materials become 3, with the effect copy at index 2.
                Material[] sharedMaterials = gameObject.GetComponent<Renderer>().sharedMaterials;
                int materialCount = sharedMaterials.Length;
                Material[] extendedMaterials = new Material[materialCount + 1];
                Renderer component = gameObject.GetComponent<Renderer>();
                component.sharedMaterials.CopyTo(extendedMaterials, 0);
                extendedMaterials[materialCount] = _effectMaterial;
                component.sharedMaterials = extendedMaterials;
                _intencityID = Shader.PropertyToID("_Intensities");
                // Starting at zero means the appended material shows nothing until Enable.
                _effectMaterial.SetVector(_intencityID, Vector4.zero);
                ParticleSystem[] componentsInChildren = GameObject.GetComponentsInChildren<ParticleSystem>(true);
                if (componentsInChildren != null && componentsInChildren.Length > 0)
                {
                    _particleSystem = componentsInChildren[0];
                    _particleSystemEmissionRate = _particleSystem.emissionRate;
                    // The material fade-out is tied to particle lifetime and replaces the
                    // inspector value, so the glow ends about when the last emitted particles
                    // expire.
                    FadeoutDuration = _particleSystem.startLifetime;
                    if (componentsInChildren.Length > 1)
                    {
                        Debug.LogWarning($"Multiple particle systems on Burning effect prefab. Effect will use {_particleSystem.name}.", _particleSystem);
                    }
                }
                else
                {
                    Debug.LogError("Particle system not found on Burning effect prefab.", Prefab);
                }
                _state = State.Diasbled;
            }
        }

        public void Enable()
        {
            MusicManager.PlayCharacterBurningSound();
            _fadeinTime = FadeinDuration;
            _fadeoutTime = FadeoutDuration;
            _particleSystem.emissionRate = _particleSystemEmissionRate;
            // A coroutine is started only from Diasbled; from Fade or Enabled the loop already
            // running picks up the new state, so repeated calls do not stack loops.
            if (_state == State.Diasbled)
            {
                GameObject.SetActive(true);
                _state = State.Enabled;
                _controller.StartCoroutine(EffectProcessor());
                return;
            }
            GameObject.SetActive(true);
            _state = State.Enabled;
        }

        public void Disable()
        {
            MusicManager.StopCharacterBurningSound();
            // Zeroing emission lets live particles finish while the coroutine fades the material;
            // when already Diasbled, only sound and emission change.
            _particleSystem.emissionRate = 0f;
            if (_state != State.Diasbled)
            {
                _state = State.Fade;
            }
        }

        private IEnumerator EffectProcessor()
        {
            _fadeinTime = FadeinDuration;
            _fadeoutTime = FadeoutDuration;
            while (_state != State.Diasbled)
            {
                switch (_state)
                {
                    case State.Enabled:
                        {
                            // Example: with FadeinDuration 2 and 0.5 s elapsed, _fadeinTime is
                            // 1.5, giving intensity 1 - 1.5/2 = 0.25; once the timer reaches 0 the
                            // value holds at 1.
                            if (!(_fadeinTime <= 0f))
                            {
                                _fadeinTime -= Time.deltaTime;
                                _effectMaterial.SetVector(_intencityID, Vector4.one * Mathf.Clamp01(1f - _fadeinTime / FadeinDuration));
                            }
                            break;
                        }
                    case State.Fade:
                        // Example: with FadeoutDuration 2 and 1.5 s left, intensity is 0.75; when
                        // the timer runs out the prefab is hidden and the loop exits on its next
                        // check.
                        if (_fadeoutTime > 0f)
                        {
                            _fadeoutTime -= Time.deltaTime;
                            _effectMaterial.SetVector(_intencityID, Vector4.one * Mathf.Clamp01(_fadeoutTime / FadeoutDuration));
                            break;
                        }
                        _state = State.Diasbled;
                        GameObject.SetActive(false);
                        break;
                }
                yield return null;
            }
        }
    }
}
