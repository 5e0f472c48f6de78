/*
 * Asks to commit revenge for the raid named by RaidId. Unlike the raid containers, it has no
 * [Serializable] attribute, so formatters that require that attribute reject it.
 */
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Revenge
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class CommitRevengeRequestContainer : IContainer
    {
        public int RaidId { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
