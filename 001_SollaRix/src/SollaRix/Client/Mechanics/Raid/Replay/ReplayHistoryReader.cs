/*
 * Serves a history given at construction, frame by frame. ReadCommands returns the frame's own
 * command list rather than a copy, or null when no frame has that index. Start does nothing.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History;
using SollaRix.Client.Mechanics.Raid.Replay;

namespace SollaRix.Client.Mechanics.Raid.Replay
{
	/// <summary>
	/// Reads replay commands from replay history data
	/// </summary>
	public sealed class ReplayHistoryReader
	{
		private readonly RaidHistoryCollection _history;

		public ReplayHistoryReader(RaidHistoryCollection history)
		{
			_history = history;
		}

		public RaidHistoryCollection History
		{
			get
			{
				return _history;
			}
		}

		public void Start()
		{
		}

		public IList<IRaidCommand> ReadCommands(Int32 frameIndex)
		{
			var frame = _history.GetFrame(frameIndex);

			return frame != null ? frame.Commands : null;
		}
	}
}
