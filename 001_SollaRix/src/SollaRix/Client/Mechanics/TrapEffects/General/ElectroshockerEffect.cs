/*
 * Deals a fixed amount of damage to one unit, spread evenly across the electroshock visual's
 * fade-in plus fade-out time. Activate binds the unit, starts the visual and derives the damage
 * rate. Update accumulates fractional damage and applies it to health in whole-point steps. When
 * the time is up, Update disables the visual and raises Elapsed.
 */
using SollaRix.Client.Character.Effects;
using SollaRix.Client.Mechanics.TrapControllers;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
	public sealed class ElectroshockerEffect : TrapEffectBase
	{
		public float Period;

		public int Damage;

		public float EffectFadeInDuration;
		public float EffectFadeOutDuration;

		private float _timeEffect;
		private UnitController _unitController;

		private float _damagePerSecond;
		private float _totalDamage;
		private int _previousIntDamage;

		bool _isEffectApplied;

		/// <summary>
		/// Activating again on the bound unit does nothing. Switching to another unit first
		/// disables the previous unit's electroshock visual.
		/// </summary>
		protected override void Activate(UnitController unitController)
		{
			if (_unitController == unitController) {
				return;
			}

			if (_unitController != null) {
				Interrupt(_unitController);
			}

			_unitController = unitController;

			_unitController.EffectSettings.Electroshock.EffectFadeInDuration = EffectFadeInDuration;
			_unitController.EffectSettings.Electroshock.EffectFadeOutDuration = EffectFadeOutDuration;
			_unitController.EffectSettings.Electroshock.Enable();

			// Lasts exactly as long as the visual's two fades.
			EffectTime = EffectFadeInDuration + EffectFadeOutDuration;

			// Integer damage divided by float time gives a float rate. For example, Damage 10 with
			// fades of 0.5 and 1.5 gives 2 s and 5 damage per second.
			_damagePerSecond = Damage / EffectTime;
			_totalDamage = 0.0f;
			_previousIntDamage = 0;
		}

		protected override void Update(UnitController unitController)
		{
			float deltaTime = Time.deltaTime;
			_timeEffect += deltaTime;

			float damage = _damagePerSecond * deltaTime;
			_totalDamage += damage;

			// Clamped so that rounding in the per-frame sums never deals more than Damage in
			// total.
			if (_totalDamage > Damage) {
				_totalDamage = Damage;
			}

			// Only whole points are applied. At 5/s with 0.1 s frames, each frame adds 0.5, so one
			// point lands every second frame.
			int intDamage = Mathf.FloorToInt(_totalDamage);

			if (intDamage > _previousIntDamage) {
				int diff = intDamage - _previousIntDamage;

				// The third argument is true only for the first hit of this activation, because
				// _isEffectApplied is set just below.
				_unitController.SpeedRegulator.UpdateHealth(-diff, null, !_isEffectApplied);

				_previousIntDamage = intDamage;
				_isEffectApplied = true;
			}

			if (_timeEffect >= EffectTime) {
				_isEffectApplied = false;
				Interrupt(unitController);
				OnElapsed(this);
			}
		}

		protected override void Interrupt(UnitController unitController)
		{
			_unitController.EffectSettings.Electroshock.Disable();
		}
	}
}
