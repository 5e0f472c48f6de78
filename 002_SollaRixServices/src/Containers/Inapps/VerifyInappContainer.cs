/*
 * Wraps one purchase payload for verification. Because InappData is typed as the base,
 * protobuf-net rebuilds the concrete subtype from its include tag.
 */
using System;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using ProtoBuf;

namespace SollaRix.Services.Containers.Inapps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class VerifyInappContainer : IContainer
    {
        public InappDataContainerBase InappData;

        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}
