/*
 * Spawns a short-lived appearance effect at AppearancePosition each time the assigned throwing
 * trap controller creates a missile.
 */
using Assets.Scripts.Client.Mechanics.TrapControllers;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
    public sealed class TrapFXAppearance : MonoBehaviour
    {
        public GameObject AppearanceEffectPrefab;
        public ThrowingTrapControllerBase ThrowingTrapController;
        public Transform AppearancePosition;
        /// <summary>
        /// Seconds before each spawned effect is destroyed.
        /// </summary>
        public float EffectLifetime = 0.5f;

        /// <summary>
        /// A missing prefab or controller logs an error and leaves the handler unsubscribed.
        /// </summary>
        private void Awake()
        {
            if (AppearanceEffectPrefab == null)
            {
                Debug.LogError("Effect prefab not assigned");
                return;
            }

            if (ThrowingTrapController == null)
            {
                Debug.LogError("ThrowingTrapController not assigned");
                return;
            }

            ThrowingTrapController.MissileCreated += ThrowingTrapControllerOnMissileCreated;
        }

        /// <summary>
        /// Each missile creates its own instance, and that instance is destroyed after
        /// EffectLifetime.
        /// </summary>
        private void ThrowingTrapControllerOnMissileCreated()
        {
            var effect = (GameObject) Instantiate(AppearanceEffectPrefab, AppearancePosition.position, Quaternion.identity);
            Destroy(effect, EffectLifetime);
        }

        private void OnDestroy()
        {
            if (ThrowingTrapController != null)
            {
                ThrowingTrapController.MissileCreated -= ThrowingTrapControllerOnMissileCreated;
            }
        }
    }
}
