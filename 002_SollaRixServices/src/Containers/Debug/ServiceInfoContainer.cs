/*
 * Debug snapshot that groups four lists of per-item records into one message: boosts, tower
 * buildings, online players and resource generators.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Containers.Debug;

namespace SollaRix.Services.Containers.Debug
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ServiceInfoContainer : IContainer
    {
        /// <summary>
        /// protobuf-net writes a list with no items as nothing, and none of these lists is
        /// pre-initialized, so after deserialization an empty list arrives as null.
        /// </summary>
        public List<BoostInfoItemContainer> BoostInfo { get; set; }

        public List<TowerBuildingsInfoItemContainer> BuildingsInfo { get; set; }

        public List<OnlineInfoItemContainer> OnlineInfo { get; set; }

        public List<ResProdactionInfoItemContainer> ResGeneratorsInfo { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
