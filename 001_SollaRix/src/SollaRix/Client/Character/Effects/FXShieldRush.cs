/*
 * Shows a two-stage effect for the shield-rush ultimate: a short start effect when it begins, then
 * a lasting idle effect until it ends. Initialize checks both prefabs, picks the parent and
 * subscribes to the ultimate's start and end events. On start the start effect is spawned and
 * destroyed after _startEffectLifeTime, while a coroutine on the unit controller waits that same
 * time and then spawns the idle effect. On end the pending coroutine is stopped and the idle
 * effect removed, so an ultimate shorter than the start effect never shows the idle stage.
 */
using System;
using System.Collections;
using Assets.Scripts.Client.FX.Character;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class FXShieldRush : ICharacterFX
    {
        [SerializeField] private GameObject _startEffectPrefab;
        [SerializeField] private GameObject _idleEffectPrefab;
        [SerializeField] private Transform _parent;
        /// <summary>
        /// Used both as the destroy delay of the start effect and as the wait before the idle
        /// effect appears, so the idle stage begins as the start stage is removed.
        /// </summary>
        [SerializeField] private float _startEffectLifeTime;

        private UnitController _unitController;
        /// <summary>
        /// Only one idle copy is tracked; a new start destroys any copy still held before spawning.
        /// </summary>
        private GameObject _idleEffect;
        /// <summary>
        /// Kept so the end handler can cancel a wait that is still running.
        /// </summary>
        private Coroutine _delayedEffectRoutine;

        public void Initialize(UnitController unitController)
        {
            if (_startEffectPrefab == null)
            {
                Debug.LogError("FXShieldRush: Start effect prefab is not assigned");
                return;
            }

            if (_idleEffectPrefab == null)
            {
                Debug.LogError("FXShieldRush: Idle effect prefab is not assigned");
                return;
            }
            if (_parent == null)
            {
                Debug.LogWarning("FXShieldRush: parrent not assigned\nUsing champion transform instead");
                _parent = unitController.transform;
            }

            _unitController = unitController;
            _unitController.ShieldRush.UltEffectStarted += ShieldRushOnUltEffectStarted;
            _unitController.ShieldRush.UltEffectEnded += ShieldRushOnUltEffectEnded;
        }

        private void ShieldRushOnUltEffectStarted()
        {
            // Reached when a second start arrives with no end in between; the old idle copy is
            // removed so it does not linger.
            if (_idleEffect != null)
            {
                Debug.LogWarning("FXShieldRush: unexpected start of ultimate. Previous effect wasn't destroyed!");
                UnityEngine.Object.Destroy(_idleEffect);
            }

            GameObject effectInstance = UnityEngine.Object.Instantiate(_startEffectPrefab) as GameObject;
            if (effectInstance == null)
            {
                Debug.LogError("FXShieldRush: unable to instantiate effect");
                return;
            }

            effectInstance.transform.SetParent(_parent, false);
            UnityEngine.Object.Destroy(effectInstance, _startEffectLifeTime);

            // The start effect is already spawned at this point; only the idle stage needs the
            // controller.
            if (_unitController == null)
            {
                Debug.LogError("FXShieldRush: unexpected null unitController");
                return;
            }

            // The idle effect appears once the start effect's lifetime ends. If the ultimate ends
            // before that, ShieldRushOnUltEffectEnded stops the pending creation.
            _delayedEffectRoutine = _unitController.StartCoroutine(PlayDelayedEffect());

        }

        private void ShieldRushOnUltEffectEnded()
        {
            // Null when no wait is pending or the end handler has already cleared it.
            if (_delayedEffectRoutine != null && _unitController != null)
            {
                _unitController.StopCoroutine(_delayedEffectRoutine);
            }
            _delayedEffectRoutine = null;
            // _idleEffect is still null if the ultimate ended before the idle stage appeared.
            UnityEngine.Object.Destroy(_idleEffect);
            _idleEffect = null;
        }

        private IEnumerator PlayDelayedEffect()
        {
            yield return new WaitForSeconds(_startEffectLifeTime);
            _idleEffect = UnityEngine.Object.Instantiate(_idleEffectPrefab) as GameObject;
            if (_idleEffect == null)
            {
                Debug.LogError("FXShieldRush: unable to instantiate effect");
                yield break;
            }

            _idleEffect.transform.SetParent(_parent, false);
        }

        public void Destroy()
        {
            // Never set when Initialize returned early on a missing prefab, so there is nothing to
            // unhook.
            if (_unitController == null)
            {
                return;
            }

            _unitController.ShieldRush.UltEffectStarted -= ShieldRushOnUltEffectStarted;
            _unitController.ShieldRush.UltEffectEnded -= ShieldRushOnUltEffectEnded;
        }
    }
}
