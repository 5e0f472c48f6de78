/*
 * Requests, in the revenge flow, the map of the player named by PlayerId. Besides that id it holds
 * only the status pair.
 */
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Revenge
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class PlayerMapRequestContainer : IContainer
    {
        public int PlayerId { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
