/*
 * Reports one completed achievement with its own id, the achievement id and a nested reward entry.
 * Like the other achievement containers, it carries DebugMessage and OpResult and is marked for
 * both binary serialization and protobuf-net.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AchievementCompletedContainer: IContainer
    {
        public int Id { get; set; }

        public int AchievementId { get; set; }

        public PlayerAchievementRewardEntryContainer RewardContainer { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
