/*
 * Collectable that hands its resources to the raid controller when a unit enters its trigger.
 * Awake makes the collider a trigger and creates an empty Resources map, so entries added before
 * Awake would be lost. On entry, each resource is reported as storage or regular according to
 * IsStorageResource; then Collected is raised and the object is destroyed.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Mechanics.Raid.Collectables;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering
{
	public sealed class RaidResourceComponent : CollectableItemBase
	{
		public Dictionary<ResourceTypes, Int32> Resources;
		public Int32 OwnerClientId;
		public Int32 CatalogId;
		public Boolean IsStorageResource;

		public event Action Collected;

		private void Awake()
		{
			Collider coll = GetComponent<Collider>();

			if (coll == null)
			{
				Debug.LogError("Collider missing", this);
			}
			else
			{
				coll.isTrigger = true;
			}

			Resources = new Dictionary<ResourceTypes, Int32>();
		}

		public override void TriggerEnter(UnitController unitController, Collider source)
		{
			foreach (var keyPair in Resources)
			{
				if (IsStorageResource)
				{
					RaidController.Instance.CollectStorageResource(keyPair.Key, keyPair.Value, OwnerClientId);
				}
				else
				{
					RaidController.Instance.CollectResource(keyPair.Key, keyPair.Value, OwnerClientId);
				}
			}

			Action handler = Collected;
			if (handler != null)
			{
				handler();
			}

			Destroy(gameObject);
		}

		public override void TriggerExit(UnitController unitController, Collider source)
		{
		}

		private void OnDestroy()
		{
			// Clears subscribers so the destroyed component holds no references to them.
			Collected = null;
		}
	}
}
