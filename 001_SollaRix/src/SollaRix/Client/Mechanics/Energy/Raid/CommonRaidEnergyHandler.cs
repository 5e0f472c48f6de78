/*
 * Links the raid lifecycle to the energy regeneration singleton: starting a raid pauses
 * regeneration, running out of energy interrupts the raid, and stopping writes the raid's
 * remaining energy back to the player and reports the difference as spent.
 */
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Network;

namespace SollaRix.Client.Mechanics.Energy.Raid
{
    public sealed class CommonRaidEnergyHandler : IRaidEnergyHandler
    {
        void IRaidEnergyHandler.OnRunOutOfEnergy(RaidController raidController)
        {
            raidController.InterruptRaid();
        }

        void IRaidEnergyHandler.StartRaid(RaidController raidController)
        {
            PlayerEnergyRestoreActivity.Instance.IsInRaid = true;
        }

        void IRaidEnergyHandler.StopRaid(RaidController raidController)
        {
            var player = PlayerEnergyRestoreActivity.Instance.Player;
            // The pre-raid energy is kept to report the amount spent; for example, 30 before and
            // 12 left reports 18.
            var prevEnergy = player.Energy;
            player.Energy = raidController.Energy;
            PlayerEnergyRestoreActivity.Instance.Player = player;
            PlayerEnergyRestoreActivity.Instance.IsInRaid = false;
            NetworkLogic.Instance.Raid.SpentEnergy(prevEnergy - raidController.Energy);
        }
    }
}
