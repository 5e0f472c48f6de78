/*
 * The input policy used before a raid starts: a single tap sets the StartRun command on the
 * marshall, and every other gesture, the debugging halt included, is ignored.
 */
using SollaRix.Client.Mechanics.Raid.CommandsHandling;



namespace SollaRix.Client.Character.InputHandling {

	public sealed class RaidLaunchInputHandlingPolicy : IInputHandlingPolicy {

		private RaidLaunchInputHandlingPolicy() { }

		public static readonly RaidLaunchInputHandlingPolicy Instance = new RaidLaunchInputHandlingPolicy();
		
		/// <summary>
		/// The members are explicit interface implementations, so they can only be called through
		/// an IInputHandlingPolicy reference, not on the concrete type.
		/// </summary>
		void IInputHandlingPolicy.OnSwipeUp(RaidCommandsMarshall marshall) { }

		void IInputHandlingPolicy.OnSwipeDown(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnSwipeLeft(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnSwipeRight(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnSingleTap(RaidCommandsMarshall marshall) {
			marshall.SetCommand(InputCommandType.StartRun);
		}

		void IInputHandlingPolicy.OnActivateUlt(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnStandDown(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnStandUp(RaidCommandsMarshall marshall) { }
		
		void IInputHandlingPolicy.OnDebuggingHalt(RaidCommandsMarshall marshall) { }

	}

}
