/*
 * Serializable prefab entry keyed by storage resource type, found by GetStorageItem.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs
{
	[Serializable]
	public sealed class RaidResourcesStoragePrefabsListItem
	{
		public StorageResourceType StorageResourceType;
		public Int32 Amount;
		public GameObject Prefab;
	}
}
