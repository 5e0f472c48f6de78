/*
 * Maps each input gesture or action, such as swipes, taps, ult activation and stand changes, to a
 * handler that receives the RaidCommandsMarshall. Different policies can therefore react to the
 * same input in their own way.
 */
using SollaRix.Client.Mechanics.Raid.CommandsHandling;

namespace SollaRix.Client.Character.InputHandling
{
	/// <summary>
	/// Определяет методы, отвечающие на изменения ввода.
	/// </summary>
	public interface IInputHandlingPolicy
	{
		void OnSwipeUp(RaidCommandsMarshall marshall);
		void OnSwipeDown(RaidCommandsMarshall marshall);
		void OnSwipeLeft(RaidCommandsMarshall marshall);
		void OnSwipeRight(RaidCommandsMarshall marshall);
		void OnSingleTap(RaidCommandsMarshall marshall);
		void OnActivateUlt(RaidCommandsMarshall marshall);
		void OnStandDown(RaidCommandsMarshall marshall);
		void OnStandUp(RaidCommandsMarshall marshall);
		void OnDebuggingHalt(RaidCommandsMarshall marshall);
	}
}
