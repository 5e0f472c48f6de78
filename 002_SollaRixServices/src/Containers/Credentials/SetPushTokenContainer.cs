/*
 * Links a device id to a push token string, plus a debug message and an operation result. Both
 * fields are plain strings, and nothing here checks that either one is set.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class SetPushTokenContainer : Interfaces.IContainer
    {
        public SetPushTokenContainer()
        {

        }

        public string DeviceId { get; set; }
        public string PushToken { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}
