/*
 * Debug record of one resource generator on a player's tower building: stored amount, capacity,
 * boost flag and generation interval, with a ToString summary.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Debug
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ResProdactionInfoItemContainer : IContainer
    {
        public int PlayerTowerBuildingId { get; set; }

        public long Amount { get; set; }

        public bool IsBoosted { get; set; }

        public long Capacity { get; set; }

        public TimeSpan GenTimeSpan { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion

        #region Service methods

        /// <summary>
        /// Capacity is left out of the text and GenTimeSpan is labelled NextGenTimeSpan; e.g. id 3,
        /// amount 120, 00:05:00, not boosted gives "PlayerTbId:3; Amount:120;
        /// NextGenTimeSpan:00:05:00; IsBoosted:False".
        /// </summary>
        public override string ToString()
        {
            return string.Format("PlayerTbId:{0}; Amount:{1}; NextGenTimeSpan:{2}; IsBoosted:{3}", PlayerTowerBuildingId, Amount, GenTimeSpan, IsBoosted);
        }

        #endregion
    }
}
