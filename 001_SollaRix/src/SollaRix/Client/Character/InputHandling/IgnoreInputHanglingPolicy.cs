/*
 * An input policy that drops gestures: every handler is empty except the debugging halt, which
 * still calls CharacterManager.Instance.DebuggingHalt(), so a halt works even while input is
 * ignored.
 */
using SollaRix.Client.Mechanics.Raid.CommandsHandling;

namespace SollaRix.Client.Character.InputHandling {

	public sealed class IgnoreInputHanglingPolicy : IInputHandlingPolicy {

		/// <summary>
		/// The private constructor makes Instance the only object of this class, so reference
		/// comparisons against it, as in CharacterControlsManager's default-policy setter, hold.
		/// </summary>
		private IgnoreInputHanglingPolicy() { }

		public static readonly IgnoreInputHanglingPolicy Instance = new IgnoreInputHanglingPolicy();
		
		public void OnSwipeUp(RaidCommandsMarshall marshall) { }

		public void OnSwipeDown(RaidCommandsMarshall marshall) { }
		
		public void OnSwipeLeft(RaidCommandsMarshall marshall) { }
		
		public void OnSwipeRight(RaidCommandsMarshall marshall) { }

		public void OnSingleTap(RaidCommandsMarshall marshall) { }

		public void OnActivateUlt(RaidCommandsMarshall marshall) { }
		
		public void OnStandDown(RaidCommandsMarshall marshall) { }
		
		public void OnStandUp(RaidCommandsMarshall marshall) { }
		
		public void OnDebuggingHalt(RaidCommandsMarshall marshall) { CharacterManager.Instance.DebuggingHalt(); }

		public override string ToString() { return "IgnoreInput"; }

	}

}
