/*
 * Serializable per-frame record of an input command and an optional champion type.
 * ChampionSwitched is true only when ChampionType is neither null nor empty.
 */
using System;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;

namespace SollaRix.Client.Mechanics.Raid.Replay
{
	[Serializable]
	public sealed class RaidHistoryItem
	{
		public RaidHistoryItem()
		{
		}

		public RaidHistoryItem(Int32 frame)
		{
			Frame = frame;
		}

		public Int32 Frame;
		public InputCommandType Command;
		public String ChampionType;

		public Boolean ChampionSwitched
		{
			get
			{
				return !String.IsNullOrEmpty(ChampionType);
			}
		}
	}
}
