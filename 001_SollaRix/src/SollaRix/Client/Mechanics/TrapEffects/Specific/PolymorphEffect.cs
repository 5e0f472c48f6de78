/*
 * Applies a timed polymorph that makes the unit jump again and again. It jumps on activation, and
 * again each time a jump completes, until EffectTime passes. Jumps are suppressed while BlockJumps
 * is set or while a freeze, boulder-stun or stun effect is on the unit. When one of those elapses,
 * a jump is tried again. Swipe input goes through a relay policy, applied as a controls change for
 * EffectTime. The relay forwards to the active policy, or to whichever policy the manager reports
 * next. Interrupt undoes every subscription made by Activate.
 */
using SollaRix.Client.Character;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Character.Tasking;
using SollaRix.Client.Character.Tasking.Effects;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.TrapEffects.General;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
	public sealed class PolymorphEffect : TrapEffectBase
	{
		private bool _blockJumps;

		private RelayInputHandlingPolicy _inputHandlingPolicy;
		private CharacterControlsChange _change;
		private float _time;
		private UnitController _unitController;

		public bool BlockJumps {
			get {
				return _blockJumps;
			}
			set {
				_blockJumps = value;
				// Setting the flag, including clearing it, immediately tries a jump if one is
				// allowed.
				OnJumpComplete();
			}
		}

		protected override void Activate(UnitController unitController)
		{
			if (_unitController != unitController) {
				if (_unitController != null) {
					Interrupt(_unitController);
				}

				// Blocking effects already present, and those applied later, re-trigger a jump
				// attempt when they elapse.
				var effects = unitController.Effects.Enumerate<TrapEffectBase>(IsBlockingEffect);
				foreach (var effect in effects) {
					effect.Elapsed += BlockingJumpsEffectOnElapsed;
				}
				unitController.Effects.Applied += OnEffectApplied;

				_unitController = unitController;
			}

			var characterManager = CharacterManager.Instance;

			// The lambdas read ActiveInputHandlingPolicy at swipe time, so left and right swipes
			// follow whichever policy is active.
			_inputHandlingPolicy = new RelayInputHandlingPolicy {
				OnSwipeLeft = marshall => characterManager.ActiveInputHandlingPolicy.OnSwipeLeft(marshall),
				OnSwipeRight = marshall => characterManager.ActiveInputHandlingPolicy.OnSwipeRight(marshall)
			};

			_change = unitController.ControlsManager.ApplyChange(
				_inputHandlingPolicy,
				EffectTime,
				TrapControlsChangePriority.Polymorph);

			// Assigned rather than added, so this replaces any handler already on the manager.
			// Interrupt sets it to null.
			unitController.ControlsManager.ActiveChangeUpdated = OnActiveChangeUpdated;

			unitController.JumpIn.Complete += OnJumpComplete;
			unitController.JumpOut.Complete += OnJumpComplete;

			if (CanJump(unitController)) {
				characterManager.SetJump();
			}
		}

		private void OnActiveChangeUpdated(CharacterControlsManager manager)
		{
			var change = manager.NextChange;
			// Forwards swipes to the next queued change's policy, or to the default when nothing
			// is queued.
			var policy = change == null
				? manager.DefaultInputHandlingPolicy
				: change.Policy;

			_inputHandlingPolicy.OnSwipeLeft = marshall => policy.OnSwipeLeft(marshall);
			_inputHandlingPolicy.OnSwipeRight = marshall => policy.OnSwipeRight(marshall);
		}

		private void OnJumpComplete()
		{
			// No new jumps after the duration, even if a completion arrives late.
			if (_time > EffectTime) {
				return;
			}

			if (CanJump(_unitController)) {
				CharacterManager.Instance.SetJump();
			}
		}

		private bool CanJump(UnitController unitController)
		{
			if (_blockJumps) {
				return false;
			}

			// Any freeze, boulder stun or stun on the unit prevents the jump.
			return !unitController.Effects.Any<TrapEffectBase>(IsBlockingEffect);
		}

		private static bool IsBlockingEffect(IUnitEffect effect)
		{
			return effect is FreezeEffect || effect is BoulderStunEffect || effect is StunEffect;
		}

		protected override void Update(UnitController unitController)
		{
			_time += Time.deltaTime;

			if (_time <= EffectTime) {
				return;
			}

			Interrupt(unitController);
			OnElapsed(this);
		}

		protected override void Interrupt(UnitController unitController)
		{
			if (_change != null) {
				unitController.ControlsManager.CancelChange(_change);
			}

			// Clears the callback whichever effect installed it.
			unitController.ControlsManager.ActiveChangeUpdated = null;

			unitController.JumpIn.Complete -= OnJumpComplete;
			unitController.JumpOut.Complete -= OnJumpComplete;
			unitController.Effects.Applied -= OnEffectApplied;

			// Only blocking effects still on the unit are unhooked here.
			var effects = unitController.Effects.Enumerate<TrapEffectBase>(IsBlockingEffect);
			foreach (var effect in effects) {
				effect.Elapsed -= BlockingJumpsEffectOnElapsed;
			}
		}

		private void OnEffectApplied(IUnitEffect unitEffect)
		{
			if (IsBlockingEffect(unitEffect)) {
				unitEffect.Elapsed += BlockingJumpsEffectOnElapsed;
			}
		}

		private void BlockingJumpsEffectOnElapsed(IUnitEffect unitEffect)
		{
			if (unitEffect is General.StunEffect) {
				Debug.Log("Stun elapsed");
			}

			OnJumpComplete();
		}
	}
}
