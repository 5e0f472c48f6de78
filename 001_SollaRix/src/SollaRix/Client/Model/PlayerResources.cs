/*
 * Keeps one IPlayerResource per ResourceTypes value, created by the factory, and routes queries,
 * additions and discards to it. Lookups for a type without an entry give 0 or false. Successful
 * Add and Discard raise ResourceUpdated with the type and its new value; rejected calls raise
 * nothing.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public sealed class PlayerResources : IPlayerResources {
		private readonly IDictionary<ResourceTypes, IPlayerResource> resources = new Dictionary<ResourceTypes, IPlayerResource>();

		public PlayerResources(IPlayerResourcesFactory factory) {
			// Every enum value gets an entry, which lets Add and Discard index the dictionary
			// without a key check.
			foreach (ResourceTypes type in Enum.GetValues(typeof(ResourceTypes))) {
				resources.Add(type, factory.Create(type));
			}
		}

	    public event Action<ResourceTypes, int> ResourceUpdated;

		int IPlayerResources.Get(ResourceTypes type) => Get(type);
        int IPlayerResources.GetCapacity(ResourceTypes type) => resources.ContainsKey(type) ? resources[type].Capacity : 0;
		bool IPlayerResources.IsFull(ResourceTypes resourceType) => resources.ContainsKey(resourceType) ? resources[resourceType].Full : false;
		bool IPlayerResources.CanDiscard(ResourceTypes type, int amount) => CanDiscard(type, amount);
		
		void IPlayerResources.Add(ResourceTypes type, int amount) {
			// Zero and negative amounts are ignored without notification.
			if (amount > 0 == false) {
				return;
			}
			resources[type].Add(amount);
			ResourceUpdated.SafeInvoke(type, Get(type));
		}

		void IPlayerResources.Discard(ResourceTypes type, int amount) {
			if (CanDiscard(type, amount) == false) {
				return;
			}
			resources[type].Discard(amount);
			ResourceUpdated.SafeInvoke(type, Get(type));
		}

		int IPlayerResources.Convert(int amount, ResourceTypes resultType) {
			return resources.ContainsKey(resultType) ? resources[resultType].Convert(amount) : 0;
		}

		private int Get(ResourceTypes type) {
			return resources.ContainsKey(type) ? resources[type].Value : 0;
		}

		private bool CanDiscard(ResourceTypes type, int amount) {
			// Needs a positive amount no larger than the current value: holding 5, discarding 5
			// passes and 6 fails.
			return amount > 0 && !(Get(type) < amount);
		}
	}
}
