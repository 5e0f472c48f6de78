/*
 * Inflates a unit's model through a shader displacement property, holds it for EffectTime, then
 * deflates it. While the effect lasts, the unit's jump distance is scaled by JumpDistanceMul. The
 * phases are chained through two delegates: _update runs the current step, and _inflated is called
 * when a lerp finishes. The order is Inflate, OnInflated, Wait, Inflate in reverse, OnDeflated. If
 * the unit is mid-jump when deflation ends, the effect ends when that jump completes. While the
 * effect is active, any tumble the character manager starts is marked for finalization.
 */
using System;
using SollaRix.Client.Character;
using SollaRix.Client.Character.Effects;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
	public sealed class InflationEffect : TrapEffectBase
	{
		private const string ShaderInflationAmountProperty = "_DispAmt";

		public float JumpDistanceMul;
		public float InflationTime;
		public float InflationAmount;

		private bool _active;
		private UnitController _unitController;
		private Action<UnitController> _update;
		private Action<UnitController> _inflated;
		private float _infAmtStart;
		private float _infAmtStop;
		private float _infTime;
		private float _time;

		/// <summary>
		/// Subscribes for the instance's lifetime. SetThumble ignores calls while the effect is
		/// inactive.
		/// </summary>
		public InflationEffect()
		{
			var manager = CharacterManager.Instance;
			manager.OnSetThumble += SetThumble;
		}

		protected override void Activate(UnitController unitController)
		{
			// On a new unit, the previous unit's multiplier is reset and its jump handlers are
			// removed. Re-activating on the same unit restarts only the animation.
			if (_unitController != unitController) {
				if (_unitController != null) {
					_unitController.SpeedRegulator.JumpDistanceMul = 1.0f;
					_unitController.JumpIn.Complete -= JumpComplete;
					_unitController.JumpOut.Complete -= JumpComplete;
				}

				unitController.SpeedRegulator.JumpDistanceMul = JumpDistanceMul;
				_unitController = unitController;
			}

			var inflationMaterial = unitController.EffectSettings.Inflation.Material;

			// Starts from the shader's current value, so re-activation mid-animation continues
			// from the visible state.
			_infAmtStart = inflationMaterial.GetFloat(ShaderInflationAmountProperty);
			_infAmtStop = InflationAmount;
			_infTime = _infAmtStart / _infAmtStop;

			_update = Inflate;
			_inflated = OnInflated;

			_active = true;
		}

		protected override void Update(UnitController unitController)
		{
			if (_update != null) {
				_update(unitController);
			}
		}

		protected override void Interrupt(UnitController unitController)
		{
			_active = false;
			_update = null;

			unitController.SpeedRegulator.JumpDistanceMul = 1.0f;
			unitController.JumpIn.Complete -= JumpComplete;
			unitController.JumpOut.Complete -= JumpComplete;

			unitController.EffectSettings.Inflation.Material.SetFloat(
				ShaderInflationAmountProperty,
				0.0f);
		}

		private void Inflate(UnitController unitController)
		{
			_infTime += Time.deltaTime;

			// Mathf.Lerp clamps t, so a long frame cannot overshoot.
			var t = _infTime / InflationTime;
			var v = Mathf.Lerp(_infAmtStart, _infAmtStop, t);
			var inflationMaterial = unitController.EffectSettings.Inflation.Material;
			inflationMaterial.SetFloat(ShaderInflationAmountProperty, v);

			if (t < 1.0f) {
				return;
			}

			// Writes the exact end value before moving to the next phase.
			inflationMaterial.SetFloat(ShaderInflationAmountProperty, _infAmtStop);
			_inflated(unitController);
		}

		private void OnInflated(UnitController unitController)
		{
			_time = 0.0f;
			_update = Wait;
		}

		private void Wait(UnitController unitController)
		{
			_time += Time.deltaTime;

			// The inflated state is held for EffectTime.
			if (_time < EffectTime) {
				return;
			}

			_infAmtStart = InflationAmount;
			_infAmtStop = 0.0f;

			_infTime = 0.0f;
			_update = Inflate;
			_inflated = OnDeflated;
		}

		private void OnDeflated(UnitController unitController)
		{
			_update = null;
			// If the unit is in a jump, the multiplier stays until either half of the jump
			// completes, which then ends the effect.
			if (unitController.JumpIn.IsActive) {
				unitController.JumpIn.Complete += JumpComplete;
				unitController.JumpOut.Complete += JumpComplete;
			}
			else {
				Interrupt(unitController);
				OnElapsed(this);
			}
		}

		private void SetThumble(CharacterManager characterManager)
		{
			if (!_active || _unitController == null) {
				return;
			}

			if (_unitController.TumbleIn.IsActive) {
				_unitController.TumbleIn.FinalizationPending = true;
			}

			if (_unitController.TumbleOut.IsActive) {
				_unitController.TumbleOut.FinalizationPending = true;
			}
		}

		private void JumpComplete()
		{
			// Uses the stored unit because jump events carry no arguments.
			Interrupt(_unitController);
			OnElapsed(this);
		}
	}
}
