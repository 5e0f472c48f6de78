/*
 * Reports how many crystals would cover the player's energy shortfall: the energy's GetLack result
 * converted by ConvertToCrystals, counted as the Gems type.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public sealed class PlayerEnergyLackInCrystalsCounter : ICounter, IPlayerResourceCounter {
		private readonly IPlayerEnergy energy;

		public PlayerEnergyLackInCrystalsCounter(IPlayerEnergy energy) {
			this.energy = energy;
		}

		ResourceTypes IPlayerResourceCounter.Type => ResourceTypes.Gems;

		int ICounter.Count => energy.ConvertToCrystals(energy.GetLack());
	}
}
