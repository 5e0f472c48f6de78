/*
 * Tracks, per champion name, the level time at which its ultimate is available again. Starting
 * stores the current time plus the cool time and replaces any earlier entry. Checking returns true
 * when there is no entry or the time is reached, and it removes the entry once the time has
 * passed. Example: started at 10 with 5 gives 15, so at 14 the ultimate is not ready and at 15 it
 * is.
 */
using System.Collections.Generic;
using SollaRix.Client.Mechanics.Raid.Champions;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid
{
	public class UltimatesCooldownController
	{
		private readonly Dictionary<string, float> _cooldowns = new Dictionary<string, float>();

		public bool CheckUltimateCooledOut(string champion)
		{
			if (!_cooldowns.ContainsKey(champion))
				return true;

			var cd = _cooldowns[champion] - Time.timeSinceLevelLoad;

			if (cd < 0)
				_cooldowns.Remove(champion);

			return cd <= 0;
		}

		public void StartChampionsUltimate(string champion, float coolTime)
		{
			if (!_cooldowns.ContainsKey(champion))
				_cooldowns.Add(champion, Time.timeSinceLevelLoad + coolTime);
			else
				_cooldowns[champion] = Time.timeSinceLevelLoad + coolTime;
		}

		public void ClearTimings()
		{
			_cooldowns.Clear();
		}
	}
}
