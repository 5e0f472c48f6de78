/*
 * Tracks the effects applied to one unit controller. Apply activates an effect, stores it and
 * subscribes to its Elapsed event, whose handler removes the effect from the list. Update ticks
 * every stored effect and logs an exception from one effect without stopping the rest. Types added
 * with Block are refused by Apply. Apply and Discard do nothing until Start, or the first Update,
 * binds a controller.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.TrapEffects.General;



namespace SollaRix.Client.Character.Tasking.Effects {

	public sealed class UnitEffectsManager : IUnitControllerTask {

		private UnitController _unitController;

		private readonly List<IUnitEffect> _effects = new List<IUnitEffect>();

		private readonly List<Type> _blockedEffects = new List<Type>();

		/// <summary>
		/// Raised when Apply adds an effect to the list.
		/// </summary>
		public event Action<IUnitEffect> Applied;



		void IUnitControllerTask.Start(UnitController unitController) {
			this._unitController = unitController;

			// Effects still in the list are activated again here; Stop does not clear the list, so
			// a restart reactivates them.
			for(int i = 0, len = this._effects.Count; i < len; i++) {
				this._effects[i].Activate(unitController);
			}
		}

		void IUnitControllerTask.Update(UnitController unitController) {
			// Binds the controller lazily when Update arrives before Start.
			if(this._unitController == null) {
				((IUnitControllerTask)this).Start(unitController);
			}

			// Count is read on each pass, so the loop does not index past the end when an Elapsed
			// handler removes an effect during its update.
			for(int i = 0; i < this._effects.Count; i++) {
				IUnitEffect effect = this._effects[i];

				try { effect.Update(this._unitController); }
				catch(Exception ex) { Debug.LogException(ex, unitController); }
			}
		}

		void IUnitControllerTask.Stop(UnitController unitController) {
			this._unitController = null;
		}



		public void Apply(IUnitEffect effect) {
			// A blocked effect type returns silently. The blocked check comes before the null and
			// controller checks.
			if(isBlocked(effect)) return;
			if(effect == null) { throw new ArgumentNullException("effect"); }
			if(this._unitController == null) { return; }

			// Activate also runs when the same instance is already stored; in that case it is not
			// added again, not subscribed twice, and Applied is not raised.
			effect.Activate(this._unitController);

			if(!this._effects.Contains(effect)) {
				this._effects.Add(effect);
				effect.Elapsed += EffectOnElapsed;

				this.Applied.SafeInvoke(effect);
			}
		}

		public bool Discard(IUnitEffect effect) {
			if(this._unitController == null) { return false; }

			for(int i = 0, len = this._effects.Count; i < len; i++) {
				IUnitEffect e = this._effects[i];

				if(e != effect) { continue; }

				// The effect is interrupted before it is removed from the list.
				e.Interrupt(this._unitController);
				this._effects.RemoveAt(i);
				return true;
			}

			return false;
		}

		public void Block<TEffect>(bool discard)  where TEffect : IUnitEffect {

			// The same type can be added more than once; Release removes one occurrence per call,
			// so blocking twice needs two releases.
			this._blockedEffects.Add(typeof(TEffect));
			if(discard) Discard<TEffect>();
		}

		public bool isBlocked(IUnitEffect effect) {
			var blIt = this._blockedEffects.GetEnumerator();

			while(blIt.MoveNext()) {
				// An exact type match is required, so subclasses of a blocked type are still
				// accepted.
				if(blIt.Current == effect.GetType()) {
					return true;
				}
			}

			return false;
		}

		public void Release<TEffect>()  where TEffect : IUnitEffect {
			this._blockedEffects.Remove(typeof(TEffect));
		}



		public void Discard<TEffect>() where TEffect : IUnitEffect {
			// Discard removes at i, so i advances only past effects that were not removed.
			for(int i = 0; i < this._effects.Count;) {
				IUnitEffect effect = this._effects[i];

				// The is check also matches subclasses. If Discard returns false because no
				// controller is bound, i advances so the loop still ends.
				if(effect is TEffect && Discard(effect)) { continue; }
				else { i++; }
			}
		}

		public void DiscardAll() {
			for(int i = this._effects.Count - 1; i >= 0; i--) {
				IUnitEffect effect = this._effects[i];
				Discard(effect);
			}

			// The list is emptied even when no controller is bound; in that case Discard returned
			// false and no effect was interrupted.
			this._effects.Clear();
		}

		/// <summary>
		/// Returns the first match in list order that passes the filter, or default(TEffect) (null
		/// for reference types) if none does.
		/// </summary>
		public TEffect Find<TEffect>(Predicate<TEffect> filter = null) where TEffect : IUnitEffect {
			for(int i = 0, len = this._effects.Count; i < len; i++) {
				IUnitEffect e = this._effects[i];

				if(!(e is TEffect)) { continue; }

				var effect = (TEffect)e;

				if(filter != null && !filter(effect)) { continue; }

				return effect;
			}

			return default(TEffect);
		}

		public bool Have<TEffect>()  where TEffect  : IUnitEffect {
			for(int i = 0, len = this._effects.Count; i < len; i++) {
				if(this._effects[i] is TEffect) {
					return true;
				}
			}

			return false;
		}

		public bool Any<TEffect>(Predicate<TEffect> filter = null) where TEffect : IUnitEffect {
			if(filter == null) {
				return Have<TEffect>();
			}

			for(int i = 0, len = this._effects.Count; i < len; i++) {
				IUnitEffect e = this._effects[i];

				if(!(e is TEffect)) { continue; }

				var effect = (TEffect)e;

				if(filter(effect)) {
					return true;
				}
			}

			return false;
		}

		public TEffect Create<TEffect>(bool singleton = true) where TEffect : class, IUnitEffect, new() {
			// With singleton set, existing effects of this type are discarded first. The new
			// effect is only constructed here; the caller must pass it to Apply.
			if(singleton) { this.Discard<TEffect>(); }

			return new TEffect();
		}

		/// <summary>
		/// This is an iterator, so the type test and the filter run lazily as the result is
		/// enumerated, not when the method is called.
		/// </summary>
		public IEnumerable<TEffect> Enumerate<TEffect>(Predicate<TEffect> filter = null) where TEffect : IUnitEffect {
			if(filter == null) { filter = AnyWillGo; }

			for(int i = 0, len = this._effects.Count; i < len; i++) {
				IUnitEffect effect = this._effects[i];

				if(!(effect is TEffect)) { continue; }
				if(!filter((TEffect)effect)) { continue; }

				yield return (TEffect)effect;
			}
		}



		private void EffectOnElapsed(IUnitEffect unitEffect) {
			// An elapsed effect is removed without calling Interrupt, unlike Discard.
			this._effects.Remove(unitEffect);
		}

		private static bool AnyWillGo<TEffect>(TEffect effect) {
			return true;
		}



		public ElectroshockerEffect AddElectroshockerEffect(float damage, float fadeIn, float fadeOut) {
			var effect = Create<ElectroshockerEffect>();
			// The cast truncates toward zero, so a damage of 7.9 becomes 7.
			effect.Damage										= (int)damage;
			effect.EffectFadeInDuration							= fadeIn;
			effect.EffectFadeOutDuration						= fadeOut;

			// The effect is returned even if Apply skipped it because its type is blocked or no
			// controller is bound.
			Apply(effect);

			return effect;
		}
		
	}

}
