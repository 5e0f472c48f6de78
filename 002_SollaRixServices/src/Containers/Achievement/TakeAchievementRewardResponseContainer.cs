/*
 * Reply to a reward claim with a single TakeAchievementRewardResult for the whole request and no
 * per-id results, plus debug and result members.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class TakeAchievementRewardResponseContainer: IContainer
    {
        public TakeAchievementRewardResult Result { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
