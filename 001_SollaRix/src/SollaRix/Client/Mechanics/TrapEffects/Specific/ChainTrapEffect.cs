/*
 * Runs a chain trap in two phases, switched through the _update delegate. First the unit is slowed
 * from its entry speed to MinSpeed over ChainLength of travel, and its path is sampled into
 * _points. Every waypoint pointer it leaves is pushed onto _pointers along with the distance
 * travelled. Once the chain is taut, input is ignored and the unit is pulled back along the
 * recorded points at RollbackSpeed. The replaced pointers are restored newest first. At the first
 * point the original pointer, speed and controls are restored, and Elapsed is raised.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Character;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Character.Tasking;
using SollaRix.Client.Character.Tasking.Effects;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
	public sealed class ChainTrapEffect : TrapEffectBase
	{
		public float ChainLength;
		public float Deceleration;
		public float RollbackSpeed;
		public float MinSpeed;
		public float TraceSampleInterval;

		/// <summary>
		/// Stack of pointer changes made while moving out. The rollback pops them in reverse order.
		/// </summary>
		private readonly Stack<PointerChange> _pointers = new Stack<PointerChange>();
		private readonly List<TracePoint> _points = new List<TracePoint>();

		/// <summary>
		/// The current phase: SlowDownAndTracePath, then Rollback. It is null before Activate.
		/// </summary>
		private Action<UnitController> _update;

		private float _startSpeed;
		private float _sampleDistance;
		private float _totalDistance;
		private float _deltaDistance;
		private Vector3 _unitPosition;
		private int _pointIndex;
		private Pointer _startPointer;

		private CharacterControlsChange _change;

		public bool IsDragging { get; private set; }

		protected override void Activate(UnitController unitController)
		{
			// With a capped frame rate, the sample spacing is the distance one frame covers at the
			// average of entry speed and MinSpeed. For example, (10 + 2) / (2 × 30) = 0.2 units.
			if (Application.targetFrameRate > 0) {
				TraceSampleInterval = (unitController.CurrSpeed + MinSpeed) / (2.0f * Application.targetFrameRate);
			}

			// Pre-sizes the trace for about one sample per interval along the chain. For example,
			// 10 / 0.2 = 50 points.
			_points.Capacity = Mathf.RoundToInt(ChainLength / TraceSampleInterval);

			// Records each pointer switch so the rollback can undo it.
			unitController.PreviewNextPointerChange = OnPreviewNextPointerChange;

			var unitTransform = unitController.Transform;
			_unitPosition = unitTransform.position;
			_points.Add(new TracePoint {
				Position = _unitPosition,
				Rotation = unitTransform.rotation
			});

			_sampleDistance = 0.0f;
			_startPointer = unitController.NextPointer;
			_startSpeed = unitController.CurrSpeed;

			_update = SlowDownAndTracePath;
		}

		private void OnPreviewNextPointerChange(
			Pointer oldPointer,
			Pointer newPointer)
		{
			// Stores the pointer being replaced and the distance travelled at that moment.
			_pointers.Push(new PointerChange {
				Distance = _totalDistance,
				Pointer = oldPointer
			});
		}

		protected override void Update(UnitController unitController)
		{
			// Does nothing until Activate has picked a phase.
			if (_update != null) {
				_update(unitController);
			}
		}

		protected override void Interrupt(UnitController unitController)
		{
		}

		private void SlowDownAndTracePath(UnitController unitController)
		{
			var unitTransform = unitController.transform;

			// Distance is measured from the position seen on the previous frame, so the total
			// follows the actual path.
			var delta = Vector3.Distance(_unitPosition, unitTransform.position);
			_totalDistance += delta;
			_sampleDistance += delta;
			_unitPosition = unitTransform.position;

			if (_sampleDistance >= TraceSampleInterval) {
				// Samples after the first are stored with y set to 0.
				_points.Add(new TracePoint {
					Position = new Vector3(_unitPosition.x, 0.0f, _unitPosition.z),
					Rotation = unitTransform.rotation
				});

				// The overshoot is kept, so sample spacing does not drift with frame length.
				_sampleDistance = _sampleDistance - TraceSampleInterval;
			}

			// Speed falls linearly with distance. With ChainLength 10, entry speed 10 and MinSpeed
			// 2, after 5 units t is 0.5 and speed is 6.
			var t = _totalDistance / ChainLength;
			var speed = Mathf.Lerp(_startSpeed, MinSpeed, t);
			unitController.CurrSpeed = speed;
			unitController.TargetSpeed = speed;

			if (t < 1.0f) {
				return;
			}

			// The chain is fully extended: the unit stops and the phase switches to Rollback.
			unitController.CurrSpeed = 0.0f;
			unitController.TargetSpeed = 0.0f;
			unitController.PreviewNextPointerChange = OnPreviewNextPointerChange;

			if (unitController.TumbleIn.IsActive) {
				unitController.TumbleIn.FinalizationPending = true;
			}

			if (unitController.TumbleOut.IsActive) {
				unitController.TumbleOut.FinalizationPending = true;
			}

			unitController.Effects.Discard<Mechanics.TrapEffects.General.BurningEffect>();
			// A NaN duration is passed. The change is cancelled explicitly when the rollback
			// finishes.
			_change = unitController.ControlsManager.IgnoreInput(float.NaN, TrapControlsChangePriority.ChainTrap);

			var polymorph = unitController.Effects.Find<PolymorphEffect>();
			if (polymorph != null) {
				// Jumps stay blocked while being dragged. The rollback clears this flag.
				polymorph.BlockJumps = true;
			}

			var ff = unitController.Effects.Find<General.FreezeEffect>();
			// A frozen unit stands first and starts falling only when the freeze elapses.
			if (ff == null) {
				CharacterManager.Instance.SetFall();
			}
			else
			{
				CharacterManager.Instance.StartStand();
				ff.Elapsed += ChainFreezeEffectOnElapsed;
			}

			// Negative settings are made positive, so the rollback always moves back along the
			// trace.
			RollbackSpeed = Mathf.Abs(RollbackSpeed);

			IsDragging = true;

			_deltaDistance = 0.0f;
			// Rollback walks from the newest sample toward _points[0].
			_pointIndex = _points.Count - 1;
			_update = Rollback;
		}

		private static void ChainFreezeEffectOnElapsed(IUnitEffect effect)
		{
			CharacterManager.Instance.SetFall();
			// Unsubscribes itself. This works during the callback because OnElapsed invokes a
			// snapshot of the handlers.
			effect.Elapsed -= ChainFreezeEffectOnElapsed;
		}

		private void Rollback(UnitController unitController)
		{
			// _deltaDistance holds how far into the current segment the unit has been pulled.
			// Whole segments it covers are subtracted in the loop below.
			_deltaDistance += RollbackSpeed * Time.deltaTime;
			_totalDistance -= _deltaDistance;

			if (_pointers.Count > 0) {
				var pointerChange = _pointers.Peek();
				// At most one recorded pointer is restored per frame, once the pulled-back
				// distance reaches where it was recorded.
				if (pointerChange.Distance >= _totalDistance) {
					unitController.NextPointer = pointerChange.Pointer;
					_pointers.Pop();
				}
			}

			var src = _points[_pointIndex];
			var dest = _points[_pointIndex - 1];
			var distance = Vector3.Distance(src.Position, dest.Position);

			// Skips every segment the accumulated step has already passed, and stops once the
			// index reaches 0.
			while (_pointIndex > 0 && _deltaDistance >= distance) {
				_deltaDistance -= distance;
				--_pointIndex;

				if (_pointIndex > 1) {
					src = _points[_pointIndex];
					dest = _points[_pointIndex - 1];
				}
				else {
					_pointIndex = 0;
				}

				distance = Vector3.Distance(src.Position, dest.Position);
			}

			// A zero-length segment, such as two identical samples, counts as fully covered.
			var t = distance > 0.0f ? Mathf.Clamp01(_deltaDistance / distance) : 1.0f;

			var unitTransform = unitController.Transform;
			unitTransform.position = Vector3.Lerp(src.Position, dest.Position, t);
			unitTransform.rotation = Quaternion.Lerp(src.Rotation, dest.Rotation, t);

			// The drag ends once the index is down to 1 or 0. The unit then snaps to the very
			// first sample.
			if (_pointIndex > 1) {
				return;
			}

			var startPoint = _points[0];
			unitTransform.position = startPoint.Position;
			unitTransform.rotation = startPoint.Rotation;
			
			unitController.CurrSpeed = 0.0f;
			// Speeds up again from zero toward the unit's normal speed.
			unitController.TargetSpeed = unitController.Speed;
			unitController.CurrAcceleration = unitController.Acceleration;

			unitController.NextPointer = _startPointer;
			// Aims at the pointer held when the trap fired, since the intermediate pointers are
			// undone.
			unitController.TargetPosition = GameMath.RealPosition(_startPointer.Position);

			unitController.ControlsManager.CancelChange(_change);
			unitController.Effects.Discard<General.FreezeEffect>();

			var polymorph = unitController.Effects.Find<PolymorphEffect>();
			if (polymorph != null) {
				// For a polymorphed unit, speed is set at once and the distance is recomputed.
				// Clearing BlockJumps then tries a jump again through its setter.
				unitController.CurrSpeed = unitController.TargetSpeed;
				unitController.SpeedRegulator.UpdateDistance(unitController);
				polymorph.BlockJumps = false;
			}

			CharacterManager.Instance.StartRun();

			IsDragging = false;

			OnElapsed(this);
		}

		private struct TracePoint
		{
			public Vector3 Position;
			public Quaternion Rotation;

			public override string ToString()
			{
				return string.Format(
					"Position: {0}, Rotation: {1}",
					Position,
					Rotation);
			}
		}

		private struct PointerChange
		{
			/// <summary>
			/// Distance travelled when the pointer was replaced, compared against the shrinking
			/// total during rollback.
			/// </summary>
			public float Distance;
			public Pointer Pointer;
		}
	}
}
