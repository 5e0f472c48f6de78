/*
 * Carries a player's identity and login outcome: an int id, a device id, an int token, the
 * platform, the client version and URL, the remaining raid time, a login result and an operation
 * result.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class IdentityContainer : Interfaces.IContainer
    {
        public IdentityContainer()
        {

        }

        public int Id { get; set; }
        public string DeviceId { get; set; }
        public TimeSpan RaidTimeRemains { get; set; }
        /// <summary>
        /// An int, like ReconnectRequestContainer.Token, so one type can carry the value the other
        /// received.
        /// </summary>
        public int Token { get; set; }
        public Enums.Platform Platform { get; set; }
        public string ClientVersion { get; set; }
        public string ClientUrl { get; set; }
        public Enums.Credentials.PlayerLoginResult LoginResult { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}
