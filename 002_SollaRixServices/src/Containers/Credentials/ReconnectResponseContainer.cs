/*
 * Reconnect reply that echoes an int player id with a ReconnectResult value. Like the request
 * type, it derives from BaseContainer and shares whatever that base declares.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class ReconnectResponseContainer : BaseContainer
    {
        public ReconnectResponseContainer()
        {

        }

        public int Id { get; set; }
        public Enums.Credentials.ReconnectResult ReconnectResult { get; set; }
    }
}
