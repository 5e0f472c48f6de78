using SollaRix.Client.Mechanics.Raid;

namespace SollaRix.Client.Mechanics.Energy.Raid
{
    /// <summary>
    /// StartRaid and StopRaid frame the raid; OnRunOutOfEnergy is called when energy is gone mid
    /// raid.
    /// </summary>
    public interface IRaidEnergyHandler
    {
        #region Functions

        /// <summary>
        /// Called when the energy has run out during the raid.
        /// </summary>
        /// <param name="raidController">Raid controller.</param>
        void OnRunOutOfEnergy(RaidController raidController);
		void StartRaid(RaidController raidController);
		void StopRaid(RaidController raidController);

        #endregion
    }
}
