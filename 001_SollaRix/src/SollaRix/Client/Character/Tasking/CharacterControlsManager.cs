/*
 * Keeps the character's input-policy overrides in a list sorted by descending priority. The head
 * of the list is the active change, and its policy is written to
 * CharacterManager.Instance.ActiveInputHandlingPolicy; when the list is empty, the default policy
 * is written instead. Update removes timed changes once Time.time reaches their end. Start and
 * Stop both clear the list and restore the default policy.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using SollaRix.Client.Character.InputHandling;



using System.Linq;
namespace SollaRix.Client.Character.Tasking {

	/// <summary>
	/// Manages active character controls and some tasks with them.
	/// </summary>
	public sealed class CharacterControlsManager : IUnitControllerTask {

		/// <summary>
		/// Holds all changes in input handling polici of character.
		/// </summary>
		private readonly List<CharacterControlsChange> _changes = new List<CharacterControlsChange>();

		// Default policy for current character
		private IInputHandlingPolicy _defaultInputHandlingPolicy = InputHandlingPolicy.RaidStart;

		//	Current change on character controls
		private CharacterControlsChange _activeChange;



		void IUnitControllerTask.Start(UnitController unitController) {
			this._changes.Clear();
			this._activeChange = null;

			CharacterManager.Instance.ActiveInputHandlingPolicy = this._defaultInputHandlingPolicy;
		}

		void IUnitControllerTask.Update(UnitController unitController) {
			float time = Time.time;

			// The loop walks backwards, so RemoveAt does not shift entries that are still to be
			// checked. Each removal recomputes the active change and raises ActiveChangeUpdated
			// once.
			for(int i = this._changes.Count - 1, min = 0; i >= min; i--) {
				CharacterControlsChange change = this._changes[i];

				// Changes with a NaN OperationTime never expire here. A change started at 10 for 3
				// seconds is dropped on the first Update where Time.time is at least 13.
				if(change.OperationTimeLimited && time >= change.EndTime) {
					this._changes.RemoveAt(i);
					UpdateActiveChange();
				}
			}
		}

		void IUnitControllerTask.Stop(UnitController unitController) {
			this._changes.Clear();
			this._activeChange = null;
			CharacterManager.Instance.ActiveInputHandlingPolicy = this._defaultInputHandlingPolicy;
		}



		public Action<CharacterControlsManager> ActiveChangeUpdated;



		public IInputHandlingPolicy DefaultInputHandlingPolicy {
			get { return this._defaultInputHandlingPolicy; }
			set {
				// Equal values return early. A new default is written to CharacterManager only
				// while no change is active; otherwise it takes effect once the list empties.
				if(this._defaultInputHandlingPolicy == value) { return; }

				this._defaultInputHandlingPolicy = value;

				if(this._activeChange == null) {
					CharacterManager.Instance.ActiveInputHandlingPolicy = this._defaultInputHandlingPolicy;
				}

			}
		}

		public CharacterControlsChange ActiveChange {
			get { return this._activeChange; }
		}

		public CharacterControlsChange NextChange {
			// Returns the second entry in priority order, which becomes active if the current head
			// is removed.
			get { return this._changes.Count >= 2 ? this._changes[1] : null; }
		}



		public CharacterControlsChange ApplyChange(IInputHandlingPolicy policy, float operationTime = float.NaN, int priority = 0) {
			if(policy == null) { throw new ArgumentNullException("policy"); }

			return ApplyChange(
				new CharacterControlsChange {
					OperationTime = operationTime,
					Policy = policy,
					Priority = priority,
				}
			);
		}

		/// <summary>
		/// Identical to ApplyChange except that priority comes before operationTime in the
		/// parameter list.
		/// </summary>
		public CharacterControlsChange ApplyChange0(IInputHandlingPolicy policy, int priority = 0, float operationTime = float.NaN) {
			if(policy == null) { throw new ArgumentNullException("policy"); }

			return ApplyChange(
				new CharacterControlsChange {
					OperationTime = operationTime,
					Policy = policy,
					Priority = priority,
				}
			);
		}

		public CharacterControlsChange ApplyChange(CharacterControlsChange change) {
			if(change == null) { throw new ArgumentNullException("change"); }

			// StartTime is overwritten with the current time, so applying a change object again
			// restarts its timer.
			change.StartTime = Time.time;

			this._changes.Add(change);
			// List.Sort is not stable, so changes of equal priority may end up in any order
			// relative to one another.
			this._changes.Sort(PriorityComparison);

			UpdateActiveChange();

			return change;
		}

		public CharacterControlsChange IgnoreInput(float ignoreTime = float.NaN, int priority = 0) {
			return ApplyChange(InputHandlingPolicy.RaidStart, ignoreTime, priority);
		}

		public CharacterControlsChange InvertInput(float invertTime = float.NaN, int priority = 0) {
			return ApplyChange(InputHandlingPolicy.InvertInput, invertTime, priority);
		}

		/// <summary>
		/// Matches by reference. Returns false and leaves everything unchanged if the change is not
		/// in the list, for example because it already expired.
		/// </summary>
		public bool CancelChange(CharacterControlsChange changeToCancel) {
			if(changeToCancel == null) { throw new ArgumentNullException("changeToCancel"); }

			for(int i = 0, len = this._changes.Count; i < len; i++) {
				CharacterControlsChange c = this._changes[i];

				if(c != changeToCancel) { continue; }
				CancelChange(index: i, updateActiveChange: true);

				return true;
			}

			return false;
		}

		public void CancelAllChanges() {
			// Removes entries without recomputing each time, so UpdateActiveChange runs once on
			// the empty list and raises one notification with the default policy in place.
			for(int i = this._changes.Count - 1; i >= 0; i--) {
				CancelChange(index: i, updateActiveChange: false);
			}

			UpdateActiveChange();
			this._changes.Clear();

			CharacterManager.Instance.ActiveInputHandlingPolicy = this._defaultInputHandlingPolicy;
		}

		private void CancelChange(int index, bool updateActiveChange = true) {
			if(index < 0 || index > this._changes.Count) { throw new IndexOutOfRangeException(); }

			this._changes.RemoveAt(index);

			if(!updateActiveChange) { return; }

			this._changes.Sort(PriorityComparison);
			UpdateActiveChange();
		}

		/// <summary>
		/// The head of the sorted list becomes active. ActiveChangeUpdated is raised on every call,
		/// even when the active change did not change.
		/// </summary>
		private void UpdateActiveChange() {
			if(this._changes.Count > 0) {
				this._activeChange = this._changes[0];
				CharacterManager.Instance.ActiveInputHandlingPolicy = this._activeChange.Policy;

			}
			else {
				this._activeChange = null;
				CharacterManager.Instance.ActiveInputHandlingPolicy = this._defaultInputHandlingPolicy;
			}

			OnActiveChangeUpdated(this);
		}

		/// <summary>
		/// The arguments are swapped to sort in descending order: priorities 0, 5 and 2 sort to 5,
		/// 2, 0, so the highest priority is at index 0.
		/// </summary>
		private static int PriorityComparison(CharacterControlsChange c1, CharacterControlsChange c2) { return c2.Priority.CompareTo(c1.Priority); }

		private void OnActiveChangeUpdated(CharacterControlsManager obj) {
			// The delegate is copied to a local before the null check and the call.
			Action<CharacterControlsManager> handler = ActiveChangeUpdated;
			if(handler != null) { handler(obj); }
		}
	}

}
