/*
 * Bundles a player's achievement entries and reward entries as two separate arrays, plus the
 * shared DebugMessage and OpResult members, so both travel in one message.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class PlayerAchievementsContainer: IContainer
    {
        public PlayerAchievementEntryContainer[] PlayerAchievements { get; set; }

        public PlayerAchievementRewardEntryContainer[] PlayerAchievementRewards { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
