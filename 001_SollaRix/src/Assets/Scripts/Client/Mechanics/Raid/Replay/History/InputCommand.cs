/*
 * Replays one recorded player input by forwarding its command type to the character manager when
 * executed.
 */
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace Assets.Scripts.Client.Mechanics.Raid.Replay.History
{
	public sealed class InputCommand : IRaidCommand
	{
		public readonly InputCommandType CommandType;

		public InputCommand(InputCommandType commandType)
		{
			CommandType = commandType;
		}

		void IRaidCommand.Execute(RaidCommandsMarshall marshall)
		{
			CharacterManager.Instance.SetCommand(CommandType);

			// If the current champion description is not yet flagged as used, this input also
			// triggers UseSelectedChampion for it.
			if (!RaidController.Instance.CurentChampionDescription.Used)
			{
				RaidController.Instance.UseSelectedChampion(false);
			}
		}
	}
}
