/*
 * Shows a one-shot effect object for a character switch and hides it again after EffectTime
 * seconds, using a coroutine on the unit controller. The effect object is static, so all instances
 * share one object, and each Initialize reparents it under its own Parent.
 */
using SollaRix.Client.GameMap;
using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class CharacterSwitchSettings
    {
        public GameObject EffectPrefab;

        public Transform Parent;

        public float EffectTime;

        private static GameObject _effectGameObject;

        private UnitController _unitController;

        public void Initialize(UnitController unitController)
        {
            // With no map transform, setup is skipped, and the shared object is neither created
            // nor reparented.
            if (MapManager.Instance.MapTransform == null)
            {
                return;
            }
            if (EffectPrefab == null)
            {
                Debug.LogError("Character Switch Effect: effect prefab not assigned");
                return;
            }
            if (Parent == null)
            {
                Debug.LogWarning("Character Switch Effect: parrent not assigned\nUsing champion transform instead");
                Parent = unitController.transform;
            }
            if (_effectGameObject == null)
            {
                _effectGameObject = (GameObject)UnityEngine.Object.Instantiate(EffectPrefab);
            }
            _effectGameObject.transform.SetParent(Parent, worldPositionStays: false);
            _effectGameObject.SetActive(false);
            _unitController = unitController;
        }

        public void Enable()
        {
            _effectGameObject.SetActive(true);
            // An EffectTime of exactly 0 hides the object within this call; any other value waits
            // that many seconds, e.g. 1.5 hides it 1.5 s later.
            if (EffectTime == 0f)
            {
                Disable();
            }
            else
            {
                _unitController.StartCoroutine(DelayedDisable(EffectTime));
            }
        }

        public void Disable()
        {
            _effectGameObject.SetActive(false);
        }

        private IEnumerator DelayedDisable(float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            Disable();
        }
    }
}
