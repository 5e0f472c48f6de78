/*
 * Base for trap effects. It routes the IUnitEffect calls to protected abstract methods and keeps
 * Elapsed handlers in a list.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Character.Tasking.Effects;

namespace SollaRix.Client.Mechanics.TrapEffects
{
	public abstract class TrapEffectBase : IUnitEffect
	{
		public float EffectTime;

		/// <summary>
		/// A list allows duplicate subscriptions. Remove takes out only the first match.
		/// </summary>
		private readonly List<Action<IUnitEffect>> _elapsedActions = new List<Action<IUnitEffect>>();

		public event Action<IUnitEffect> Elapsed {
			add {
				_elapsedActions.Add(value);
			}
			remove {
				_elapsedActions.Remove(value);
			}
		}

		void IUnitEffect.Activate(UnitController unitController)
		{
			Activate(unitController);
		}

		void IUnitEffect.Update(UnitController unitController)
		{
			Update(unitController);
		}

		void IUnitEffect.Interrupt(UnitController unitController)
		{
			Interrupt(unitController);
		}

		protected abstract void Activate(UnitController unitController);

		protected abstract void Update(UnitController unitController);

		protected abstract void Interrupt(UnitController unitController);

		protected void OnElapsed(IUnitEffect effect)
		{
			// Iterates over a copy, so handlers can unsubscribe themselves or others during the
			// call. Null entries are skipped.
			var actions = _elapsedActions.ToArray();
			for (int i = 0, n = actions.Length; i < n; i++) {
				var elapsedAction = actions[i];
				if (elapsedAction != null) {
					elapsedAction(effect);
				}
			}
		}
	}
}
