/*
 * Stores replay frames in insertion order, with no sorting or duplicate checks. Lookups scan
 * linearly and return the first frame whose index matches. GetOrCreateFrame appends a new empty
 * frame when none matches, and GetFrames returns a new array holding the same frame objects.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History;
using SollaRix.Client.Mechanics.Raid.Replay;


namespace SollaRix.Client.Mechanics.Raid.Replay
{
	public sealed class RaidHistoryCollection
	{
		private readonly List<RaidFrame> _frames = new List<RaidFrame>();

		public int FramesCount
		{
			get
			{
				return _frames.Count;
			}
		}

		public int MaxFrame
		{
			get
			{
				// Starts at 0, so an empty history, or one with only negative indices, reports 0.
				var max = 0;
				for (var i = 0; i < _frames.Count; i++)
				{
					var frame = _frames[i];
					max = Math.Max(max, frame.Index);
				}
				return max;
			}
		}

		public void AddFrame(RaidFrame frame)
		{
			_frames.Add(frame);
		}

		public RaidFrame GetFrame(Int32 index)
		{
			for (var i = 0; i < _frames.Count; i++)
			{
				var frame = _frames[i];
				if (frame.Index == index)
				{
					return frame;
				}
			}
			return null;
		}

		public RaidFrame GetOrCreateFrame(Int32 index)
		{
			var result = GetFrame(index);
			if (result == null)
			{
				result = new RaidFrame(index);
				_frames.Add(result);
			}
			return result;
		}

		public RaidFrame[] GetFrames()
		{
			return _frames.ToArray();
		}
	}
}
