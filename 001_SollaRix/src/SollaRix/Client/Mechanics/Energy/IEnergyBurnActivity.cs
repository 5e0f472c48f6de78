/*
 * A game logic activity with settable Energy and EnergyBurnSpeed, read-only maximum and minimum
 * values, and a RunOutOfEnergy event.
 */
using System;

namespace SollaRix.Client.Mechanics.Energy
{
	public interface IEnergyBurnActivity : IGameLogicActivity
	{
		#region Properties

		event Action RunOutOfEnergy;
		float Energy { get; set; }
		float EnergyBurnSpeed { get; set; }
		float MinEnergyBurnSpeed { get; }
		float MaxEnergy { get; }

		#endregion

		#region Functions

		void SetMinBurnSpeed();

		#endregion
	}
}
