using SollaRix.Client.Mechanics.Raid.CommandsHandling;



namespace SollaRix.Client.Character.InputHandling {

	/// <summary>
	/// The normal raid controls: swipes left and right turn, up jumps, down tumbles, holding stands
	/// and releasing runs on, the ultimate button starts the ultimate. A tap does nothing once the
	/// run has started. The private constructor keeps Instance the only object, so == comparisons
	/// between policies hold.
	/// </summary>
	public sealed class DefaultInputHandlingPolicy : IInputHandlingPolicy {

		private DefaultInputHandlingPolicy() { }

		public static readonly DefaultInputHandlingPolicy Instance = new DefaultInputHandlingPolicy();

		public void OnSwipeUp(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.Jump); }

		public void OnSwipeDown(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.Thumble); }

		public void OnSwipeLeft(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.LeftTurn); }

		public void OnSwipeRight(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.RightTurn); }

		public void OnSingleTap(RaidCommandsMarshall marshall) { }

		public void OnActivateUlt(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.UltStart); }

		public void OnStandDown(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.Stand); }

		public void OnStandUp(RaidCommandsMarshall marshall) { marshall.SetCommand(InputCommandType.StartRun); }

		public void OnDebuggingHalt(RaidCommandsMarshall marshall) { CharacterManager.Instance.DebuggingHalt(); }

		public override string ToString() { return "DefaultInput"; }

	}

}
