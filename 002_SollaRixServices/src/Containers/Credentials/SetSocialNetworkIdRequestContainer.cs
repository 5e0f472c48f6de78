/*
 * Request message holding a social network kind, an account id string on that network, a force
 * flag and a device id. protobuf-net numbers its public properties implicitly, so renaming or
 * adding one changes the wire layout.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SetSocialNetworkIdRequestContainer : IContainer
    {
        public SocialNetworks SocialNetwork { get; set; }

        public string SocialNetworkId { get; set; }

        public bool IsForceBind { get; set; }

        public string DeviceId { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
