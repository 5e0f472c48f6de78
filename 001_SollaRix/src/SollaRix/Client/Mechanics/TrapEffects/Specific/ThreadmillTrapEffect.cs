/*
 * Deals Damage to the unit once each time Period seconds build up, and raises Elapsed once the
 * total time reaches EffectTime.
 */
using SollaRix.Client.Mechanics.TrapControllers;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
	public sealed class ThreadmillTrapEffect : TrapEffectBase
	{
		//secs, for 1 period will be deal whole damage.
		public float Period;

		//damage for 1 period;
		public float Damage;

		private float _timeDamage;
		private float _timeEffect;
		private UnitController _unitController;

		protected override void Activate(UnitController unitController)
		{
			if (_unitController == unitController) {
				return;
			}

			if (_unitController != null) {
				Interrupt(_unitController);
			}

			_unitController = unitController;
		}

		protected override void Update(UnitController unitController)
		{
			var dt = UnityEngine.Time.deltaTime;
			_timeDamage += dt;

			// The leftover time is kept. With Period 0.5 and 0.3 s frames, damage lands on the
			// second frame with 0.1 s carried over. At most one hit lands per frame.
			if (_timeDamage >= Period) {
				unitController.SpeedRegulator.UpdateHealth(-Damage, null);
				_timeDamage -= Period;
			}

			_timeEffect += dt;

			if (_timeEffect >= EffectTime) {
				OnElapsed(this);
			}
		}

		protected override void Interrupt(UnitController unitController)
		{
		}
	}
}
