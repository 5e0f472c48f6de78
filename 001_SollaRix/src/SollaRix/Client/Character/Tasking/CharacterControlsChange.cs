/*
 * One timed or open-ended override of the character's input policy, with a priority. An
 * OperationTime of NaN means it has no time limit.
 */
using SollaRix.Client.Character.InputHandling;



namespace SollaRix.Client.Character.Tasking {
	public sealed class CharacterControlsChange {

		public float StartTime;

		public float OperationTime = float.NaN;

		public IInputHandlingPolicy Policy;

		public int Priority;



		public bool OperationTimeLimited { get { return !float.IsNaN(OperationTime); } }

		/// <summary>
		/// For example, StartTime 10 with OperationTime 3 gives EndTime 13; with the NaN default,
		/// EndTime is NaN as well.
		/// </summary>
		public float EndTime { get { return StartTime + OperationTime; } }



		public override string ToString() { return "StartTime: " + StartTime + ", Policy: " + Policy + ", Priority: " + Priority; }

	}

}
