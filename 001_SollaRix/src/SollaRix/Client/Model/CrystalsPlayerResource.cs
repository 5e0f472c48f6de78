/*
 * Exposes the player's crystal count as a gem resource with no limit. Full is always false and
 * Capacity is int.MaxValue. Add and Discard reject non-positive amounts, and Discard rejects
 * amounts above the balance. Each rejection only logs an error and leaves the count unchanged.
 * Reads and writes go straight to the player record held by the identity scenario.
 */
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums;
using SollaRix.Services.Gems;
using UnityEngine;

namespace SollaRix.Client.Model
{
	public sealed class CrystalsPlayerResource : IPlayerResource
	{
		private readonly ReferenceDataScenario dataScenario = ReferenceDataScenario.Instance;
		private readonly PlayerIdentityScenario playerScenario = PlayerIdentityScenario.Instance;

		ResourceTypes IPlayerResource.Type { get { return ResourceTypes.Gems; } }

		bool IPlayerResource.Full { get { return false; } }

		int IPlayerResource.Value { get { return Crystals; } }

		int IPlayerResource.Capacity { get { return int.MaxValue; } }

		void IPlayerResource.Add(int amount)
		{
			if (amount <= 0) {
				Debug.LogError("Trying to add wrong value to Gems!");
				return;
			}

			Crystals += amount;
		}

		void IPlayerResource.Discard(int amount)
		{
			if (amount <= 0) {
				Debug.LogError("Trying to discard wrong value from crystals!");
				return;
			}

			if (amount > Crystals) {
				Debug.LogError("Usufficient crystals for discard!");
				return;
			}

			Crystals -= amount;
		}

		int IPlayerResource.Convert(int amount)
		{
			// Non-positive amounts cost nothing. Otherwise the price comes from the reference
			// data's gems-resources price levels.
			return amount <= 0
				? 0
				: (int)GemsResourcesMath.ConvertResourcesToGems(amount, dataScenario.GemsResourcesPriceLevels);
		}

		private int Crystals {
			get { return playerScenario.Player.Crystals; }
			set { playerScenario.Player.Crystals = value; }
		}
	}
}
