/*
 * Carries the replay summary of one raid participant: numeric id, login, rating, level and clan
 * id, plus the DebugMessage and OpResult status pair implemented for IContainer.
 */
using System;
using SollaRix.Services.Enums.Network;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay
{
    /// <summary>
    /// protobuf-net serializes every public member here and numbers the tags in alphabetical order
    /// of member name.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public sealed class ReplayPlayerInfoContainer : IContainer
    {
        public int Id { get; set; }

        public string Login { get; set; }

        public int Rating { get; set; }

        public int Level { get; set; }

        public int ClanId { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
