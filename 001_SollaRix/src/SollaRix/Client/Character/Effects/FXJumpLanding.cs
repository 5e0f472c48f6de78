/*
 * Spawns a particle prefab under a chosen parent each time the unit's jump-out completes, and
 * destroys it after the lifetime taken from the prefab's particle systems. Initialize does nothing
 * unless the map manager has a map transform; otherwise it checks the prefab, falls back to the
 * unit's transform as parent and subscribes to JumpOut.JumpCompleted. Destroy unhooks that event
 * only when Initialize reached the subscription.
 */
using System;
using Assets.Scripts.Client.FX.Character;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class FXJumpLanding : ICharacterFX
    {
        [SerializeField] private GameObject _effectPrefab;
        [SerializeField] private Transform _parent;

        private float _effectLifeTime;
        private UnitController _unitController;


        public void Initialize(UnitController unitController)
        {
            // Without a map transform no field is set, so no landing effect plays for this unit
            // and Destroy returns at once.
            if(GameMap.MapManager.Instance.MapTransform!=null)
            {
                if (_effectPrefab == null)
                {
                    Debug.LogError("FXJumpLanding: effect prefab not assigned");
                    return;
                }

                ParticleSystem[] particleSystems = _effectPrefab.GetComponentsInChildren<ParticleSystem>(true);
                if (particleSystems == null || particleSystems.Length == 0)
                {
                    Debug.LogError("FXJumpLanding: effect prefab doesn't have particle systems");
                    return;
                }

                if (_parent == null)
                {
                    Debug.LogWarning("FXJumpLanding: parrent not assigned\nUsing champion transform instead");
                    _parent = unitController.transform;
                }

                // Set only here, after every check passes; Destroy uses it to tell that the
                // subscription exists.
                _unitController = unitController;
                _effectLifeTime = particleSystems.GetMaximalLifetime();
                _unitController.JumpOut.JumpCompleted += OnJumpCompleted;
            }
        }

        private void OnJumpCompleted()
        {
            GameObject effectInstance = UnityEngine.Object.Instantiate(_effectPrefab) as GameObject;
            if (effectInstance == null)
            {
                Debug.LogError("FXJumpLanding: unable to instantiate effect");
                return;
            }

            // worldPositionStays false keeps the prefab's local position and rotation relative to
            // _parent.
            effectInstance.transform.SetParent(_parent, false);
            UnityEngine.Object.Destroy(effectInstance, _effectLifeTime);
        }

        public void Destroy()
        {
            if (_unitController == null)
            {
                return;
            }

            _unitController.JumpOut.JumpCompleted -= OnJumpCompleted;
        }
    }
}
