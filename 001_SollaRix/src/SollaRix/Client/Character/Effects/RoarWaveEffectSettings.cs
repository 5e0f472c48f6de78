/*
 * Shows a roar shock wave: a shared wave-field object with Core and Rings children, placed in the
 * map at Parent's position, whose shader intensities ramp from 0 to 1 while the rings emit
 * particles. Enable places and shows it, Update moves it and starts an intensity ramp, and Disable
 * stops emission and sends it forward until the particles expire and it is hidden. The object,
 * materials and cached values are static, so all instances share one wave field created by the
 * first Initialize that has a Parent; _enableVersion lets Enable cancel a pending hide.
 */
using SollaRix.Client.GameMap;
using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class RoarWaveEffectSettings
    {
        private enum Status
        {
            Enabled,
            Fading,
            Disabled
        }

        public Transform Parent;

        public GameObject RoarWaveEffectPrefab;

        public float EffectTime = 1f;

        private static GameObject _waveField;

        private GameObject _core;

        private GameObject _rings;

        private static Material _waveFieldMaterial;

        private static Material _coreMaterial;

        private static Material _ringsMaterial;

        private static Vector4 _waveFieldMaterialParam;

        private static Vector4 _coreMaterialParam;

        private static Vector4 _ringsMaterialParam;

        private static ParticleSystem _particleSystem;

        private static float _emissionRate;

        private static float _maxLifetime;

        private bool _moveSelf;

        private int _enableVersion;

        public void Initialize(UnitController controller)
        {
            if (Parent == null)
            {
                Debug.LogWarning("Roar Wawe Effect: parrent not assigned");
                return;
            }
            if (RoarWaveEffectPrefab == null)
            {
                Debug.LogError("Roar Wawe Effect: effect prefab not assigned");
            }
            // Setup runs once per shared object; Renderer.material returns per-renderer copies, so
            // changing intensities leaves the prefab's materials untouched.
            if (_waveField == null)
            {
                _waveField = (GameObject)UnityEngine.Object.Instantiate(RoarWaveEffectPrefab);
                _waveField.transform.parent = MapManager.Instance.MapTransform;
                _waveField.transform.position = Parent.position;
                _waveField.transform.rotation = controller.transform.rotation;
                _waveField.transform.localScale = Vector3.one;
                _waveFieldMaterial = _waveField.GetComponent<Renderer>().material;
                _core = _waveField.transform.FindChild("Core").gameObject;
                _coreMaterial = _core.GetComponent<Renderer>().material;
                _rings = _waveField.transform.FindChild("Rings").gameObject;
                _ringsMaterial = _rings.GetComponent<Renderer>().material;
                // These base vectors are kept so SetProperties changes one channel of each, or all
                // four for the core.
                _waveFieldMaterialParam = _waveFieldMaterial.GetVector("_Intensities");
                _coreMaterialParam = _coreMaterial.GetVector("_Intensities");
                _ringsMaterialParam = _ringsMaterial.GetVector("_MainCC");
                _particleSystem = _rings.GetComponent<ParticleSystem>();
                _emissionRate = _particleSystem.emissionRate;
                _maxLifetime = _particleSystem.startLifetime;
                _waveField.SetActive(false);
            }
        }

        public void Enable(UnitController controller)
        {
            // Bumping the version makes any DelayedDisable from an earlier Disable skip hiding,
            // and clearing _moveSelf ends a running Move loop.
            _enableVersion++;
            _moveSelf = false;
            // Failures while placing or showing the wave are logged rather than passed to the
            // caller.
            try
            {
                _waveField.transform.parent = MapManager.Instance.MapTransform;
                _waveField.transform.position = Parent.position;
                _waveField.transform.rotation = controller.transform.rotation;
                _waveField.transform.localScale = Vector3.one;
                _particleSystem.emissionRate = _emissionRate;
                _waveField.SetActive(true);
                SetProperties(0f);
            }
            catch (Exception x)
            {
                Debug.LogException(x);
            }
        }

        public void Update(Vector3 position, float factor)
        {
            // Only x and z follow the given position, and the height set by Enable is kept; each
            // call starts a new ramp from 0 to 1 over EffectTime on the GameLogic instance.
            _waveField.transform.position = new Vector3(position.x, _waveField.transform.position.y, position.z);
            GameLogic.Instance.StartCoroutine(SmoothChangeProperties(EffectTime));
        }

        public void Disable(UnitController controller, float speed)
        {
            _particleSystem.emissionRate = 0f;
            _moveSelf = true;
            controller.StartCoroutine(Move(speed));
            // Hiding waits for the rings' start lifetime, so particles already emitted can finish
            // while the wave keeps moving.
            controller.StartCoroutine(DelayedDisable(_maxLifetime));
        }

        private void SetProperties(float factor)
        {
            // Example: a factor of 1.4 is clamped to 1, giving w 1 for the field, (1,1,1,1) for
            // the core and z 1 for the rings.
            factor = Mathf.Clamp01(factor);
            _waveFieldMaterialParam.w = factor;
            _coreMaterialParam = new Vector4(factor, factor, factor, factor);
            _ringsMaterialParam.z = factor;
            _waveFieldMaterial.SetVector("_Intensities", _waveFieldMaterialParam);
            _coreMaterial.SetVector("_Intensities", _coreMaterialParam);
            _ringsMaterial.SetVector("_MainCC", _ringsMaterialParam);
        }

        private IEnumerator DelayedDisable(float time)
        {
            int version = _enableVersion;
            yield return new WaitForSeconds(time);
            // A newer Enable during the wait means the wave is in use again, so it stays shown.
            if (version != _enableVersion)
            {
                yield break;
            }
            _moveSelf = false;
            _waveField.SetActive(false);
        }

        private IEnumerator Move(float speed)
        {
            while (_moveSelf)
            {
                // Each frame the wave moves speed times frame time along its forward axis, e.g.
                // speed 4 at 0.02 s moves 0.08 units.
                _waveField.transform.position += speed * Time.deltaTime * _waveField.transform.forward;
                yield return null;
            }
        }

        private IEnumerator SmoothChangeProperties(float time)
        {
            float currentTime = 0f;
            while (currentTime < time)
            {
                currentTime += Time.deltaTime;
                // With time 1 and 0.25 s elapsed, the factor is 0.25; on the last frame it clamps
                // to 1.
                float factor = Mathf.Clamp01(currentTime / time);
                SetProperties(factor);
                yield return null;
            }
        }
    }
}
