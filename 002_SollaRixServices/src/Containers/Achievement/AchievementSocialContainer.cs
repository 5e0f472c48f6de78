using System;
using ProtoBuf;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Achievement
{
    /// <summary>
    /// Класс, описывающий социальную активность игрока, ассоциированную с определённым достижением
    /// </summary>
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AchievementSocialContainer: IContainer
    {
        /// <summary>
        /// Социальная сеть, для которой действителен репост
        /// </summary>
        public SocialNetworks SocialNetwork { get; set; }

        /// <summary>
        /// Название социальной сети на английском
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Extra text for diagnostics, carried alongside OpResult.
        /// </summary>
        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }
    }
}
