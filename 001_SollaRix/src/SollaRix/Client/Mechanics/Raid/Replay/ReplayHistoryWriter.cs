/*
 * Start creates a fresh history and drops any earlier one; it must run before Write. Repeated
 * writes to the same frame index append to the same frame.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.Raid.Replay
{
	public sealed class ReplayHistoryWriter
	{
		private RaidHistoryCollection _history;

		public ReplayHistoryWriter()
		{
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
			_history = new RaidHistoryCollection();
		}

		public void Write(IList<IRaidCommand> commands, Int32 frameIndex)
		{
			var frame = _history.GetOrCreateFrame(frameIndex);
			frame.Commands.AddRange(commands);
		}
	}
}
