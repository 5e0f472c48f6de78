using System;

using SollaRix.Client.Mechanics.Raid.CommandsHandling;



using SollaRix.Client.Extensions;
namespace SollaRix.Client.Character.InputHandling {

	/// <summary>
	/// An input policy whose behaviour is assigned from outside: each gesture has a public delegate
	/// field, and the explicit interface implementations forward the marshall to that field through
	/// SafeInvoke. The fields share the interface method names, and explicit implementation is what
	/// lets them coexist. There is no delegate for the debugging halt; it always calls
	/// CharacterManager directly.
	/// </summary>
	public sealed class RelayInputHandlingPolicy : IInputHandlingPolicy {

		public Action<RaidCommandsMarshall> OnSwipeUp;

		public Action<RaidCommandsMarshall> OnSwipeDown;
		
		public Action<RaidCommandsMarshall> OnSwipeLeft;
		
		public Action<RaidCommandsMarshall> OnSwipeRight;

		public Action<RaidCommandsMarshall> OnSingleTap;

		public Action<RaidCommandsMarshall> OnActivateUlt;

		public Action<RaidCommandsMarshall> OnStandDown;

		public Action<RaidCommandsMarshall> OnStandUp;

		/// <summary>
		/// On a RelayInputHandlingPolicy reference, OnSwipeUp names the field; only through the
		/// interface does it name this method.
		/// </summary>
		void IInputHandlingPolicy.OnSwipeUp(RaidCommandsMarshall marshall) { OnSwipeUp.SafeInvoke(marshall); }

		void IInputHandlingPolicy.OnSwipeDown(RaidCommandsMarshall marshall) { OnSwipeDown.SafeInvoke(marshall); }
		
		void IInputHandlingPolicy.OnSwipeLeft(RaidCommandsMarshall marshall) { OnSwipeLeft.SafeInvoke(marshall); }
		
		void IInputHandlingPolicy.OnSwipeRight(RaidCommandsMarshall marshall) { OnSwipeRight.SafeInvoke(marshall); }
		
		void IInputHandlingPolicy.OnSingleTap(RaidCommandsMarshall marshall) { OnSingleTap.SafeInvoke(marshall); }

		void IInputHandlingPolicy.OnActivateUlt(RaidCommandsMarshall marshall) { OnActivateUlt.SafeInvoke(marshall); }
		
		void IInputHandlingPolicy.OnStandDown(RaidCommandsMarshall marshall) { OnStandDown.SafeInvoke(marshall); }
		
		void IInputHandlingPolicy.OnStandUp(RaidCommandsMarshall marshall) { OnStandUp.SafeInvoke(marshall); }

		public void OnDebuggingHalt(RaidCommandsMarshall marshall) { CharacterManager.Instance.DebuggingHalt(); }

		public override string ToString() { return "RelayInput"; }

	}

}
