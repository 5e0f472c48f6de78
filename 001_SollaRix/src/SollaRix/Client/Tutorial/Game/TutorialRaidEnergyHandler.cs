/*
 * Raid energy handler whose three interface members, all implemented explicitly, do nothing, so
 * running out of energy and starting or stopping a raid trigger no energy logic here.
 */
using SollaRix.Client.Mechanics.Energy.Raid;
using SollaRix.Client.Mechanics.Raid;

namespace SollaRix.Client.Tutorial.Game
{
    public sealed class TutorialRaidEnergyHandler : global::SollaRix.Client.Mechanics.Energy.Raid.IRaidEnergyHandler
    {
        void IRaidEnergyHandler.OnRunOutOfEnergy(RaidController raidController)
        {
        }

        void IRaidEnergyHandler.StartRaid(RaidController raidController)
        {
        }

        void IRaidEnergyHandler.StopRaid(RaidController raidController)
        {
        }
    }
}
