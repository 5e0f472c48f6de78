/*
 * Adapts one resource type to IPlayerResource by reading and writing through the shared
 * BuildingProcessScenario instance. Amount and capacity are queried anew on every access. Changes
 * gather the storage state for the type, modify it, write it back, then refresh the buildings
 * manager.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public sealed class PlayerResource : IPlayerResource {
		private readonly ResourceTypes type;
		private readonly BuildingProcessScenario scenario = BuildingProcessScenario.Instance;

		public PlayerResource(ResourceTypes type) {
			this.type = type;
		}

		ResourceTypes IPlayerResource.Type => type;
        /// <summary>
        /// Full once the stored amount reaches or exceeds total capacity, so 100 of 100 gives true.
        /// </summary>
        bool IPlayerResource.Full => scenario.GetResourceAmount(type) >= scenario.GetTotalCapacity(type);
		int IPlayerResource.Value => scenario.GetResourceAmount(type);
        int IPlayerResource.Capacity => scenario.GetTotalCapacity(type);
		void IPlayerResource.Add(int amount) => ChangeResource(type, amount, false);
		void IPlayerResource.Discard(int amount) => ChangeResource(type, amount, true);
		int IPlayerResource.Convert(int amount) => 0;

		private void ChangeResource(ResourceTypes type, int amount, bool discard) {
			// With no scenario instance, Add and Discard do nothing and report no failure.
			if (scenario != null) {
				IList<ResourceStorageState> storage = scenario.GatherStorageState(type);
				if (discard) {
				    // The true/false flag picks between discarding from the gathered storage list
				    // and dispensing into it.
				    storage.DiscardResources(amount);
				}
				else {
				    storage.DispenseResources(amount, true);
				}
				scenario.ApplyStorageState(storage, type);
				scenario.UpdateBuildingsManager();
			}
		}
	}
}
