/*
 * Debug record of one player tower building with the owner's nickname and an estimated time until
 * it is ready, plus a ToString summary.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Debug
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TowerBuildingsInfoItemContainer : IContainer
    {
        public int PlayerTowerBuildingId { get; set; }

        public string PlayerNickName { get; set; }

        public TimeSpan EstimatedFinish { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion

        #region Service methods

        /// <summary>
        /// Shows the nickname rather than a player id; e.g. nickname Nick, id 7, 01:30:00 gives
        /// "Player:Nick; building id:7; ready after:01:30:00".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Player:{0}; building id:{1}; ready after:{2}", PlayerNickName, PlayerTowerBuildingId, EstimatedFinish);
        }

        #endregion
    }
}
