/*
 * Unity asset that stores a serialized array of raid history items.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.Replay
{
	public sealed class ReplayHistoryAsset : ScriptableObject
	{
		public RaidHistoryItem[] Items;
	}
}
