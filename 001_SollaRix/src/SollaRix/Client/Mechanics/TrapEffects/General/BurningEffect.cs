using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
    /// <summary>
    /// Sets the unit on fire: Damage is dealt every Period seconds until EffectTime has passed, and
    /// the burning layer is shown meanwhile.
    /// </summary>
    public sealed class BurningEffect : TrapEffectBase
    {
        public float Period = 1f;

        public float Damage;

        private float _timeDamage;
        private float _timeEffect;

        protected override void Activate(UnitController unitController)
        {
            // Catching fire again restarts the burn time.
            _timeDamage = 0.0f;
            _timeEffect = 0.0f;
            unitController.EffectSettings.Burning.Enable();
        }

        protected override void Update(UnitController unitController)
        {
            var dt = Time.deltaTime;
            _timeDamage += dt;

            if (_timeDamage >= Period)
            {
                unitController.SpeedRegulator.UpdateHealth(-Damage, null);
                _timeDamage -= Period;
            }

            _timeEffect += dt;

            if (_timeEffect >= EffectTime)
            {
                Interrupt(unitController);
                OnElapsed(this);
            }
        }

        protected override void Interrupt(UnitController unitController)
        {
            unitController.EffectSettings.Burning.Disable();
            unitController.EffectSettings.FireExtinguish.Enable(unitController);
        }
    }
}
