/*
 * Describes one achievement through its type, name and description texts, tier, count, crystal
 * reward, icon, display order, daily and coming-soon flags, and an array of social-network
 * entries. NextAchievementId holds another achievement id. protobuf-net numbers implicit fields by
 * name order, so adding or renaming a property here shifts the wire tags of the others.
 * DebugMessage and OpResult follow the shared container pattern.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AchievementEntryContainer: IContainer
    {
        public int Id { get; set; }

        public AchievementType AchievementType { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int Tier { get; set; }

        public int Count { get; set; }

        public int CrystalsReward { get; set; }

        public string Icon { get; set; }

        public int NextAchievementId { get; set; }

        public bool Daily { get; set; }

        public bool ComingSoon { get; set; }

        public int Order { get; set; }

        public AchievementSocialContainer[] AchievementSocials { get; set; }

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
