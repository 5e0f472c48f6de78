/*
 * Carries no data; executing it asks the raid controller to interrupt the current raid, and the
 * marshall argument is not used.
 */
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace Assets.Scripts.Client.Mechanics.Raid.Replay.History.Commands
{
	public sealed class InterruptRaid : IRaidCommand
	{
		public InterruptRaid()
		{
		}

		void IRaidCommand.Execute(RaidCommandsMarshall marshall)
		{
			RaidController.Instance.InterruptRaid();
		}
	}
}
