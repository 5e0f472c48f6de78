using SollaRix.Client.Character.Tasking;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
    /// <summary>
    /// Stops the unit where it stands for EffectTime: speed drops to zero, input is ignored and the
    /// character is tinted with the freeze colour. When it elapses, the unit accelerates back to its
    /// own speed.
    /// </summary>
    public sealed class FreezeEffect : TrapEffectBase
    {
        private const string TintColor = "_TintColor";
        private const string Desaturate = "_Desaturate";

        public int ControlsChangePriority;

        private float _time;
        private CharacterControlsChange _change;

        protected override void Activate(UnitController unitController)
        {
            _time = 0.0f;

            unitController.CurrSpeed = 0.0f;
            unitController.TargetSpeed = 0.0f;

            if (_change != null)
            {
                unitController.ControlsManager.CancelChange(_change);
            }
            _change = unitController.ControlsManager.IgnoreInput(EffectTime, ControlsChangePriority);

            var settings = unitController.EffectSettings.Freeze;
            if (settings.Material)
            {
                settings.Material.SetColor(TintColor, settings.Color);
                settings.Material.SetFloat(Desaturate, settings.Desaturate);
            }
        }

        protected override void Update(UnitController unitController)
        {
            // Held at zero, so nothing else accelerates the unit while it is frozen.
            unitController.CurrSpeed = 0.0f;
            unitController.TargetSpeed = 0.0f;

            _time += Time.deltaTime;
            if (_time < EffectTime)
            {
                return;
            }

            Interrupt(unitController);
            OnElapsed(this);
        }

        protected override void Interrupt(UnitController unitController)
        {
            if (_change != null)
            {
                unitController.ControlsManager.CancelChange(_change);
                _change = null;
            }

            unitController.TargetSpeed = unitController.Speed;
            unitController.CurrAcceleration = unitController.Acceleration;

            var settings = unitController.EffectSettings.Freeze;
            if (settings.Material)
            {
                settings.Material.SetColor(TintColor, Color.white);
                settings.Material.SetFloat(Desaturate, 0);
            }
        }
    }
}
