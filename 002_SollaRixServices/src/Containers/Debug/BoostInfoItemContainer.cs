/*
 * Debug record of one boost on a player's tower building, with nullable start and end times and a
 * one-line ToString for display.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Debug
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BoostInfoItemContainer : IContainer
    {
        public int PlayerTowerBuildingId { get; set; }

        public DateTime? BoostStart { get; set; }

        public DateTime? BoostEnd { get; set; }

        public int PlayerId { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion

        #region Service methods

        /// <summary>
        /// A null BoostStart or BoostEnd formats as an empty string, e.g. player 5, building 9 and
        /// no start give "Player id:5; building id:9; boost from  to ..." with the end time in
        /// place of the dots.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Player id:{0}; building id:{1}; boost from {2} to {3}", PlayerId, PlayerTowerBuildingId, BoostStart, BoostEnd);
        }

        #endregion
    }
}
