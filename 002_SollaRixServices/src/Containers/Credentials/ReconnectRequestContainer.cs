/*
 * Reconnect request that carries an int player id and an int token. It derives from BaseContainer
 * rather than implementing IContainer directly.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class ReconnectRequestContainer : BaseContainer
    {
        public ReconnectRequestContainer()
        {

        }

        public int Id { get; set; }
        public int Token { get; set; }
    }
}
