/*
 * Answers a revenge commit with nothing but the status pair, so the reader learns success or
 * failure only from OpResult and DebugMessage.
 */
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Revenge
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class CommitRevengeResponseContainer : IContainer
    {
        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
