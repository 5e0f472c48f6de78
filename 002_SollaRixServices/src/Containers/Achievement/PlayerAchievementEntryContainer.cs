/*
 * Holds a player's state for one achievement: own id, achievement id, current progress, completion
 * flag, start and completion times, and a remaining TimeSpan. The nullable DateTimes let unset
 * times stay null instead of defaulting to a date. It is marked for both binary serialization and
 * protobuf-net.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class PlayerAchievementEntryContainer: IContainer
    {
        public int Id { get; set; }

        public int AchievementId { get; set; }

        public int CurrentProgress { get; set; }

        public bool Completed { get; set; }

        public DateTime? CompletedDatetime { get; set; }

        public DateTime? StartedDatetime { get; set; }

        /// <summary>
        /// Оставшееся время до завершения дневного задания
        /// </summary>
        public TimeSpan RemainTime { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
