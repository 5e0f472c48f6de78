/*
 * Holds the commands recorded for one frame index, in the order they are added; the list starts
 * empty.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace Assets.Scripts.Client.Mechanics.Raid.Replay.History
{
	public sealed class RaidFrame
	{
		public readonly Int32 Index;
		public readonly List<IRaidCommand> Commands;

		public RaidFrame(Int32 index)
		{
			Index = index;

			Commands = new List<IRaidCommand>();
		}
	}
}
