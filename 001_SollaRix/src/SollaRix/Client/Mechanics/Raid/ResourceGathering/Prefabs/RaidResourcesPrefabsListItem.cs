/*
 * Serializable prefab entry for one resource type and amount, matched by GetItem.
 */
using System;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs
{
	[Serializable]
	public sealed class RaidResourcesPrefabsListItem
	{
		public ResourceTypes ResourceType;
		public Int32 Amount;
		public GameObject Prefab;
	}
}
