/*
 * Abstract base that holds the DebugMessage and OpResult pair IContainer asks for, so a derived
 * message type carries a status and debug text without declaring them again.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers {
    #region BASIC CONTAINER

    /// <summary>
    /// AllPublic lets protobuf-net number the public members itself, in alphabetical order of name,
    /// so adding or renaming one shifts the tags peers expect.
    /// </summary>
    [Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public abstract class BaseContainer : IContainer {
        private string _debugMessage;
        private OperationResult _opResult;

        protected BaseContainer() {
        }

        #region IOperationResult Members

        public string DebugMessage {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        public OperationResult OpResult {
            get { return _opResult; }
            set { _opResult = value; }
        }

        #endregion
    }

    #endregion
}
