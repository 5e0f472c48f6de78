/*
 * Spawns collectable resource objects from configured prefabs. CreateInstance splits an amount
 * across a layout's placeholders and picks, for each share, the prefab entry of that type with the
 * largest amount not above the share. It parents every instance under a new root at the origin and
 * adds a collectable component holding the share and owner ids. CreateStorageInstance spawns one
 * storage prefab at a given position and fills its resources by storage type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Collections;
using SollaRix.Client.Mechanics.Raid.Advancement.Collectables;
using SollaRix.Client.Mechanics.Raid.ResourceGathering.Layouts;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs
{
	[Serializable]
	public sealed class RaidResourcesPrefabs
	{
		public List<RaidResourcesPrefabsListItem> Prefabs;
		public List<RaidResourcesStoragePrefabsListItem> StoragePrefabs;

		public GameObject CreateInstance(RaidResourcesLayout layout, ResourceTypes resourceType, int amount, int clientId, int catalogId)
		{
			var placeholderCount = layout.Placeholders.Length;
			// The amount is split evenly and the remainder goes to the first placeholder: 10 over
			// 3 placeholders gives 3 each, and the first gets 3 + 1 = 4.
			var resourceCountPerPlace = amount/placeholderCount;
			var fraction = amount%placeholderCount;

			var instanceRoot = new GameObject("Resources");
			Transform instanceRootTransform = instanceRoot.transform;
			instanceRootTransform.position = Vector3.zero;
			instanceRootTransform.rotation = Quaternion.identity;
			instanceRootTransform.localScale = Vector3.one;

			for (int i = 0; i < placeholderCount; i++)
			{
				var placeholderTransform = layout.Placeholders[i];
				var innerAmount = resourceCountPerPlace;

				if (i == 0)
				{
					innerAmount += fraction;
				}

				RaidResourcesPrefabsListItem listItem = GetItem(resourceType, innerAmount);

				// A share with no fitting prefab is logged and skipped, so that part of the amount
				// is not spawned.
				if (listItem == null)
				{
					Debug.LogError(string.Format("Not found prefab for ResourceTypes.{0} {1}", resourceType, innerAmount));
					continue;
				}

				//create instance
				var instance = (GameObject) UnityEngine.Object.Instantiate(listItem.Prefab, placeholderTransform.localPosition, Quaternion.identity);
				instance.transform.parent = instanceRootTransform;

				AlleyResourceCollectableComponent resourceCollectableComponent = instance.AddComponent<AlleyResourceCollectableComponent>();
				resourceCollectableComponent.Resources.Add(resourceType, innerAmount);
				resourceCollectableComponent.OwnerClientId = clientId;
				resourceCollectableComponent.OwnerCatalogId = catalogId;
			}

			return instanceRoot;
		}

		public GameObject CreateStorageInstance(StorageResourceType storageResourceType, int goldAmount, int manaAmount, Vector3 position, int clientId, int catalogId)
		{
			var instanceRoot = new GameObject("Storage resources");
			Transform instanceRootTransform = instanceRoot.transform;
			instanceRootTransform.position = Vector3.zero;
			instanceRootTransform.rotation = Quaternion.identity;
			instanceRootTransform.localScale = Vector3.one;

			var listItem = GetStorageItem(storageResourceType);

			// Returns null when no storage prefab matches the type.
			if (listItem == null)
			{
				Debug.LogError(string.Format("No storage prefab found for StorageResourceType.{0}", storageResourceType));
				return null;
			}

			//create instance
			var instance = (GameObject) UnityEngine.Object.Instantiate(listItem.Prefab, position, Quaternion.identity);
			instance.transform.parent = instanceRootTransform;

			StorageResourceCollectableComponent storageResourceCollectableComponent = instance.AddComponent<StorageResourceCollectableComponent>();
			storageResourceCollectableComponent.StorageResourceType = storageResourceType;
			storageResourceCollectableComponent.OwnerClientId = clientId;
			storageResourceCollectableComponent.OwnerCatalogId = catalogId;

			// Gold and Mana storage carry only their own amount, and Star carries both; any other
			// type leaves the resources empty.
			switch (storageResourceType)
			{
				case StorageResourceType.Gold:
					storageResourceCollectableComponent.Resources.Add(ResourceTypes.Gold, goldAmount);
					break;
				case StorageResourceType.Mana:
					storageResourceCollectableComponent.Resources.Add(ResourceTypes.Mana, manaAmount);
					break;
				case StorageResourceType.Star:
					storageResourceCollectableComponent.Resources.Add(ResourceTypes.Gold, goldAmount);
					storageResourceCollectableComponent.Resources.Add(ResourceTypes.Mana, manaAmount);
					break;
			}

			return instanceRoot;
		}

		/// <summary>
		/// Scans entries of the requested type in list order. It keeps the last entry whose amount
		/// is higher than every earlier one and still not above the request, and it stops at the
		/// first rising amount that is too large. With amounts 1, 5 and 10, a request of 7 returns
		/// the 5 entry and a request of 0 returns null. Entries of a type must be listed in
		/// ascending amount for the largest fitting one to be found.
		/// </summary>
		private RaidResourcesPrefabsListItem GetItem(ResourceTypes resourceType, int resourceAmount)
		{
			int maxAmount = int.MinValue;
			RaidResourcesPrefabsListItem result = null;
			for (int i = 0, n = Prefabs.Count; i < n; i++)
			{
				RaidResourcesPrefabsListItem listItem = Prefabs[i];

				if (listItem.ResourceType != resourceType)
				{
					continue;
				}

				if (listItem.Amount <= maxAmount)
				{
					continue;
				}

				maxAmount = listItem.Amount;

				if (maxAmount <= resourceAmount)
				{
					result = listItem;
				}
				else
				{
					break;
				}
			}

			return result;
		}

		private RaidResourcesStoragePrefabsListItem GetStorageItem(StorageResourceType storageResourceType)
		{
			// Returns the first entry with the storage type, or null when none matches.
			return StoragePrefabs.FirstOrDefault(storagePrefab => storagePrefab.StorageResourceType == storageResourceType);
		}
	}
}
