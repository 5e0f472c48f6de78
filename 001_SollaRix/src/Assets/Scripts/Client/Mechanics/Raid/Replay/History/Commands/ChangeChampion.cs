/*
 * Switches the raid's active champion to the stored type when executed. With StartRunImmediately
 * set, UseSelectedChampion is called for it and the run starts; otherwise the current character,
 * if it and its speed regulator exist, is given invincibility and no run is started.
 */
using System;
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace Assets.Scripts.Client.Mechanics.Raid.Replay.History.Commands
{
	public sealed class ChangeChampion : IRaidCommand
	{
		public readonly String ChampionType;
		public readonly Boolean StartRunImmediately;

		public ChangeChampion(String championType, Boolean startRunImmediately)
		{
			ChampionType = championType;
			StartRunImmediately = startRunImmediately;
		}


		void IRaidCommand.Execute(RaidCommandsMarshall marshall)
		{
			RaidController.Instance.SwitchCharacter(ChampionType);


			if (StartRunImmediately)
			{
				RaidController.Instance.UseSelectedChampion(false);
				CharacterManager.Instance.StartRun();
			}
			else
			{
				if (CharacterManager.Character != null && CharacterManager.Character.SpeedRegulator != null)
				{
					CharacterManager.Character.SpeedRegulator.StartInvincibility();
				}
			}
		}
	}
}
