/*
 * Attaches the per-character effect handlers, set up in the inspector as serialized fields, to the
 * UnitController on the same GameObject. Four handlers are wired in Awake and the incoming-damage
 * handler in Start. OnDestroy calls Destroy on all five even if Awake returned early, so each
 * handler's Destroy has to cope with never having been initialized.
 */
using SollaRix.Client;
using SollaRix.Client.Character.Effects;
using UnityEngine;

namespace Assets.Scripts.Client.FX.Character
{
    public class CharacterFXSettings : MonoBehaviour
    {
        [SerializeField]
        private FXJumpLanding _fxJumpLanding;

        [SerializeField]
        private FXIncomingDamage _fxIncomingDamage;

        [SerializeField]
        private FXShadowInvisibility _fxShadowInvisibility;

        [SerializeField]
        private FXCharacterInOut _fxCharacterInOut;

        [SerializeField]
        private FXShieldRush _fxShieldRush;

        /// <summary>
        /// Looked up once in Awake and passed to every handler.
        /// </summary>
        private UnitController _unitController;

        private void Awake()
        {
            _unitController = GetComponent<UnitController>();
            if (_unitController == null)
            {
                Debug.LogError("FX Settings: no unit controller");
                return;
            }

            _fxJumpLanding.Initialize(_unitController);
            _fxShadowInvisibility.Initialize(_unitController);
            _fxCharacterInOut.Initialize(_unitController);
            _fxShieldRush.Initialize(_unitController);
        }

        /// <summary>
        /// Unity runs Start after Awake, so the damage handler is wired after the other four.
        /// </summary>
        private void Start()
        {
            _fxIncomingDamage.Initialize(_unitController);
        }

        private void OnDestroy()
        {
            _fxJumpLanding.Destroy();
            _fxIncomingDamage.Destroy();
            _fxShadowInvisibility.Destroy();
            _fxCharacterInOut.Destroy();
            _fxShieldRush.Destroy();
        }
    }
}
