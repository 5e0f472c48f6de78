/*
 * Wraps an array of PlayerChampionContainer with a status and debug text, using auto-properties
 * whose names set protobuf-net's alphabetical tags.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Champions
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public sealed class PlayerChampionsContainer : Interfaces.IContainer
    {
        public PlayerChampionsContainer()
        {

        }

        public PlayerChampionContainer[] Champions { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}
