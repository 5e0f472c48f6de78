/*
 * Inverts the unit's input for EffectTime and tints and desaturates its gas material with the
 * values from the unit's settings. After EffectTime, Update resets the material to white with no
 * desaturation and raises Elapsed. Interrupt also cancels the inversion.
 */
using SollaRix.Client.Character.Effects;
using SollaRix.Client.Character.Tasking;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
	public class StupefyGasEffect : TrapEffectBase
	{
		private const string TintColor = "_TintColor";
		private const string Desaturate = "_Desaturate";

		public int ControlsChangePriority;

		private float _time;
		private CharacterControlsChange _change;

		protected override void Activate(UnitController unitController)
		{
			// The inversion is applied before the material check. If the material reference is
			// missing, input is still inverted but no tint is applied.
			_change = unitController.ControlsManager.InvertInput(EffectTime, ControlsChangePriority);

			var stupefyGasEffectSettings = unitController.EffectSettings.StupefyGas;
			var stupefyGasMat = unitController.EffectSettings.StupefyGas.Material;
			if (!stupefyGasMat) {
				Debug.LogError(unitController.name + ".EffectSettings.StupefyGas.Material reference missing!", unitController);
				return;
			}
			stupefyGasMat.SetColor(TintColor, stupefyGasEffectSettings.Color);
			stupefyGasMat.SetFloat(Desaturate, stupefyGasEffectSettings.Desaturate);
		}

		/// <summary>
		/// _time accumulates across activations because it is never reset here.
		/// </summary>
		protected override void Update(UnitController unitController)
		{
			_time += Time.deltaTime;
			if (_time < EffectTime) {
				return;
			}

			StopEffect(unitController);
			OnElapsed(this);
		}

		protected override void Interrupt(UnitController unitController)
		{
			// Null only if Activate never ran.
			if (_change != null) {
				unitController.ControlsManager.CancelChange(_change);
			}
			StopEffect(unitController);
		}

		private void StopEffect(UnitController unitController)
		{
			var stupefyGasMat = unitController.EffectSettings.StupefyGas.Material;
			if (!stupefyGasMat) {
				Debug.LogError(unitController.name + ".EffectSettings.StupefyGas.Material reference missing!", unitController);
				return;
			}
			stupefyGasMat.SetColor(TintColor, Color.white);
			// White tint and zero desaturation restore the material's neutral look.
			stupefyGasMat.SetFloat(Desaturate, 0);
		}
	}
}
