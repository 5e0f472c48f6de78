/*
 * Carries boost state as protobuf messages. TbBoostChangeContainer names one entry by catalog id
 * and client id. TbBoostInfoItemContainer adds elapsed and remaining time to that pair, and
 * TbBoostInfoContainer gathers such items into one list reply. Each type has its own OpResult and
 * DebugMessage, so the list and each item in it can report a result separately.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Boost {

    #region SYNCHRONIZE_BOOST DATA
    /// <summary>
    /// Under AllPublic, protobuf-net writes every public property and numbers them alphabetically
    /// by name, so renaming TbCatalogId or adding a property changes the tags a receiver reads.
    /// </summary>
    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TbBoostChangeContainer : IContainer {
        private int _tbCatalogId;
        private int _tbClientId;
        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public int TbCatalogId {
            get { return _tbCatalogId; }
            set { _tbCatalogId = value; }
        }

        public int TbClientId {
            get { return _tbClientId; }
            set { _tbClientId = value; }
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
    public class TbBoostInfoItemContainer : IContainer {
        private int _tbCatalogId;
        private int _tbClientId;
        /// <summary>
        /// The elapsed and remaining spans are separate fields and nothing here derives one from
        /// the other, so whoever fills an item must set both; an unset TimeSpan arrives as zero.
        /// </summary>
        private TimeSpan _elpasedTime;
        private TimeSpan _ramainsTime;
        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public int TbCatalogId {
            get { return _tbCatalogId; }
            set { _tbCatalogId = value; }
        }

        public int TbClientId {
            get { return _tbClientId; }
            set { _tbClientId = value; }
        }

        public TimeSpan ElpasedTime {
            get { return _elpasedTime; }
            set { _elpasedTime = value; }
        }

        public TimeSpan RamainsTime {
            get { return _ramainsTime; }
            set { _ramainsTime = value; }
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
    public class TbBoostInfoContainer : IContainer {
        /// <summary>
        /// This list stays null until something assigns it. protobuf-net writes no elements for an
        /// empty list, so an empty list that is sent is read back as null, and a receiver has to
        /// handle both.
        /// </summary>
        private List<TbBoostInfoItemContainer> _tbBoostInfoItems;
        private string _debugMessage;
        private Enums.Network.OperationResult _opResult;

        public List<TbBoostInfoItemContainer> TbBoostInfoItems {
            get { return _tbBoostInfoItems; }
            set { _tbBoostInfoItems = value; }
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
