/*
 * Records one looting event in a raid: the opponent id, the looted building's client id, the
 * stolen resource type and the amount taken as Loot. TotalRaidContainer.LootedBuildings is filled
 * with entries of this type.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public class RobberryContainer : IContainer
    {
        public int OppnonentId { get; set; }

        public int RobberryTbClientId { get; set; }

        /// <summary>
        /// Stolen resource type;
        /// </summary>
        public ResourceTypes ResourceType { get; set; }

        /// <summary>
        /// Amount of stolen resource;
        /// </summary>
        public int Loot { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
