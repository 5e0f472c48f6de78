/*
 * Plays one particle prefab when the unit dies and again when the raid's champion changes, and
 * removes each copy after the lifetime taken from the prefab's particle systems. Initialize checks
 * the prefab, picks the parent, records that lifetime and subscribes to the unit's Killed event
 * and the raid's ChampionChanged event; Destroy undoes both. The death copy is held in a static
 * field shared by every FXCharacterInOut, and a champion change spawns nothing while that copy
 * still exists.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using UnityEngine;

namespace Assets.Scripts.Client.FX.Character
{
    [Serializable]
    public class FXCharacterInOut : ICharacterFX
    {
        [SerializeField]
        private GameObject _effectPrefab;
        [SerializeField]
        private Transform _parent;

        private float _effectLifeTime;
        private UnitController _unitController;
        /// <summary>
        /// Static, so a death effect from any unit suppresses champion-change effects on every
        /// unit. Unity's == reports a destroyed object as null, so the suppression lasts only as
        /// long as the death copy's lifetime.
        /// </summary>
        private static GameObject _deathEffect;
        /// <summary>
        /// Lets Destroy unsubscribe from RaidController only when Initialize reached the
        /// subscriptions.
        /// </summary>
        private bool _isSubscribed = false;

        public void Initialize(UnitController unitController)
        {
            if (_effectPrefab == null)
            {
                Debug.LogError("FXCharacterInOut: effect prefab not assigned");
                return;
            }

            ParticleSystem[] particleSystems = _effectPrefab.GetComponentsInChildren<ParticleSystem>(true);
            if (particleSystems == null || particleSystems.Length == 0)
            {
                Debug.LogError("FXCharacterInOut: effect prefab doesn't have particle systems");
                return;
            }

            if (_parent == null)
            {
                Debug.LogWarning("FXCharacterInOut: parrent not assigned\nUsing champion transform instead");
                _parent = unitController.transform;
            }

            _unitController = unitController;
            _effectLifeTime = particleSystems.GetMaximalLifetime();
            _unitController.Killed += UnitControllerOnKilled;

            RaidController.Instance.ChampionChanged += OnChampionChanged;
            _isSubscribed = true;
        }

        private void OnChampionChanged(RaidChampionDescription raidChampionDescription)
        {
            if (_deathEffect == null)
            {
                GameObject effectInstance = UnityEngine.Object.Instantiate(_effectPrefab) as GameObject;
                if (effectInstance == null)
                {
                    Debug.LogError("FXCharacterInOut: unable to instantiate effect");
                    return;
                }

                // SetParent with worldPositionStays false keeps the prefab's local offset relative
                // to _parent.
                effectInstance.transform.SetParent(_parent, false);
                UnityEngine.Object.Destroy(effectInstance, _effectLifeTime);
            }
        }

        private void UnitControllerOnKilled()
        {
            // The death copy is not parented: it is placed at the parent's world position plus the
            // prefab's own position as an offset, so it stays where the unit died.
            _deathEffect = UnityEngine.Object.Instantiate(_effectPrefab, _parent.transform.position + _effectPrefab.transform.position, _effectPrefab.transform.localRotation) as GameObject;
            if (_deathEffect == null)
            {
                Debug.LogError("FXCharacterInOut: unable to instantiate effect");
                return;
            }

            UnityEngine.Object.Destroy(_deathEffect, _effectLifeTime);
        }

        public void Destroy()
        {
            if (!_isSubscribed)
            {
                return;
            }
            _isSubscribed = false;
            RaidController.Instance.ChampionChanged -= OnChampionChanged;

            // _isSubscribed being true implies Initialize set the controller, so this is a second
            // guard before Killed is unhooked.
            if (_unitController == null)
            {
                return;
            }

            _unitController.Killed -= UnitControllerOnKilled;
        }
    }
}
