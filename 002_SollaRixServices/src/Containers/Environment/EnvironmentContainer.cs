/*
 * Carries a server and a client version string and each side's DateTime. Implicit protobuf-net
 * numbering covers these four properties as well as the service fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Environment
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class EnvironmentContainer : IContainer
    {
        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion


        /// <summary>
        /// Server App Version
        /// </summary>
        public string ServerVersion { get; set; }

        public DateTime ServerDateTime { get; set; }

        public string ClientVersion { get; set; }

        public DateTime ClientDateTime { get; set; }
    }
}
