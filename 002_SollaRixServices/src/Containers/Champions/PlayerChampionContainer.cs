/*
 * Protobuf messages for a player's champions and the buildings tied to them.
 * PlayerChampionContainer holds one champion's ids, its preparation start, a finished flag,
 * elapsed and remaining time, two request flags and a Guid. PlayerChampionBuildingContainer
 * relates player and catalog building ids to CharId, and PlayerChampionsBuildingsContainer wraps
 * an array of those. Each type carries its own OpResult and DebugMessage.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Champions {
    #region PLAYER CHAMPIONS

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class PlayerChampionContainer : IContainer {
        /// <summary>
        /// Guid is not a protobuf primitive; protobuf-net writes it in its own built-in layout, so
        /// a peer that uses another protobuf library must decode that layout.
        /// </summary>
        private Guid _transactionId;
        private int _id;
        private int _catalogId;
        private int _preparationTavern;
        private int _playerTowerBuildingId;
        private int _towerBuildingId;
        
        /// <summary>
        /// The time zone of PreparationStart is not fixed here, so the sender and the reader must
        /// agree on it, for example both using UTC.
        /// </summary>
        private DateTime _preparationStart;
        /// <summary>
        /// The finished flag and the two spans are independent fields, so nothing here keeps them
        /// consistent; they arrive exactly as the sender set them.
        /// </summary>
        private bool _preparationFinished;
        private TimeSpan _preparationTimeElapsed;
        private TimeSpan _preparationTimeRemains;

        /// <summary>
        /// Both flags default to false and protobuf-net does not write false, so an unset flag and
        /// an explicit false look the same on the wire.
        /// </summary>
        private bool _topUpMissingResources;
        private bool _instantlyReady;

        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public Guid TransactionId {
            get { return _transactionId; }
            set { _transactionId = value; }
        }

        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        public int CatalogId {
            get { return _catalogId; }
            set { _catalogId = value; }
        }

        public int PreparationTavern {
            get { return _preparationTavern; }
            set { _preparationTavern = value; }
        }

        public int PlayerTowerBuildingId {
            get { return _playerTowerBuildingId; }
            set { _playerTowerBuildingId = value; }
        }

        public int TowerBuildingId {
            get { return _towerBuildingId; }
            set { _towerBuildingId = value; }
        }

        public DateTime PreparationStart {
            get { return _preparationStart; }
            set { _preparationStart = value; }
        }

        public bool PreparationFinished {
            get { return _preparationFinished; }
            set { _preparationFinished = value; }
        }

        public TimeSpan PreparationTimeElapsed {
            get { return _preparationTimeElapsed; }
            set { _preparationTimeElapsed = value; }
        }

        public TimeSpan PreparationTimeRemains {
            get { return _preparationTimeRemains; }
            set { _preparationTimeRemains = value; }
        }

        public bool TopUpMissingResources {
            get { return _topUpMissingResources; }
            set { _topUpMissingResources = value; }
        }

        public bool InstantlyReady {
            get { return _instantlyReady; }
            set { _instantlyReady = value; }
        }
        #region IContainer Members

        public string DebugMessage {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public Enums.Network.OperationResult OpResult {
            get { return _opResult; }
            set { _opResult = value; }
        }
        #endregion
    }

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerChampionBuildingContainer : IContainer
    {
        /// <summary>
        /// All four ids are plain ints; an unset one is omitted and arrives as 0.
        /// </summary>
        private int _playerTbId;
        private int _playerTbClientId;
        private int _tbCatalogId;
        private int _charId;
        private string _debugMessage;

        private Enums.Network.OperationResult _opResult;

        public PlayerChampionBuildingContainer(){
        }

        public int PlayerTbId
        {
            get { return _playerTbId; }
            set { _playerTbId = value; }
        }

        public int PlayerTbClientId
        {
            get { return _playerTbClientId; }
            set { _playerTbClientId = value; }
        }

        public int TbCatalogId
        {
            get { return _tbCatalogId; }
            set { _tbCatalogId = value; }
        }

        public int CharId
        {
            get { return _charId; }
            set { _charId = value; }
        }

        #region IContainer Members

        public string DebugMessage
        {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public Enums.Network.OperationResult OpResult
        {
            get { return _opResult; }
            set { _opResult = value; }
        }
        #endregion
    }

    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerChampionsBuildingsContainer : IContainer {
        /// <summary>
        /// The property name TbChars, not the field name, decides the protobuf tag; the array is
        /// null unless set, and an empty array is read back as null.
        /// </summary>
        private PlayerChampionBuildingContainer[] _tbChars;

        private string _debugMessage;

        private Enums.Network.OperationResult _opResult;

        public PlayerChampionsBuildingsContainer(){
        }

        public PlayerChampionBuildingContainer[] TbChars {
            get { return _tbChars; }
            set { _tbChars = value; }
        }

        #region IContainer Members

        public string DebugMessage {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public Enums.Network.OperationResult OpResult {
            get { return _opResult; }
            set { _opResult = value; }
        }
        #endregion
    }
    #endregion
}
