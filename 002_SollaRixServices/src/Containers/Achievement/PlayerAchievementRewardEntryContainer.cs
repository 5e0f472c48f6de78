/*
 * Reward record for one player achievement, holding its id, the achievement id and a nullable
 * completion time; AchievementCompletedContainer nests one of these.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class PlayerAchievementRewardEntryContainer: IContainer
    {
        public int Id { get; set; }

        public int AchievementId { get; set; }

        public DateTime? CompletedDatetime { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
