/*
 * Response message for the social network id request. It echoes the network kind and returns a
 * SocialNetworkIdResponseType result with a player id and name. As with the request, its field
 * numbers come implicitly from the public properties.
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
    public class SetSocialNetworkIdResponseContainer : IContainer
    {
        public SocialNetworks SocialNetwork { get; set; }

        public SocialNetworkIdResponseType Result { get; set; }

        public int PlayerId { get; set; }

        public string PlayerName { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
