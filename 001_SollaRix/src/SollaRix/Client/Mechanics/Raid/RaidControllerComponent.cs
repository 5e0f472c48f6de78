/*
 * Runs a raid on Unity's fixed timestep. StartRaid resets the counters and starts the given
 * policy. Each FixedUpdate while active hands the policy the current frame number and adds the
 * fixed delta time. StopRaid halts updates and stops the policy.
 */
using System;
using SollaRix.Client.Mechanics.Raid.Modes;
using SollaRix.Client.Mechanics.Raid.Replay;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid
{
	/// <summary>
	/// MonoBehaviour of RaidController
	/// 
	/// Starts and stops policies
	/// </summary>
	public sealed class RaidControllerComponent : MonoBehaviour
	{
		public static RaidHistoryCollection History;

		public Boolean ReplayHistory;
		

		private Boolean _raid;
		private Single _raidTimeElapsed;
		private Int32 _frameCount;
		private IRaidModePolicy _policy;

		public IRaidModePolicy Policy
		{
			get
			{
				return _policy;
			}
		}

		public Single RaidTimeElapsed
		{
			get
			{
				return _raidTimeElapsed;
			}
		}


		public void StartRaid(IRaidModePolicy policy)
		{
			_raid = true;
			_raidTimeElapsed = 0;
			_frameCount = 0;

			_policy = policy;

			_policy.Start();
		}

		public void StopRaid()
		{
			_raid = false;

			_policy.Stop();
		}

		private void FixedUpdate()
		{
			if (!_raid)
			{
				return;
			}

			// The policy sees the frame number before it is incremented, so the first raid frame
			// is 0.
			_policy.Update(_frameCount);

			_frameCount++;
			_raidTimeElapsed += Time.fixedDeltaTime;
		}
	}
}
