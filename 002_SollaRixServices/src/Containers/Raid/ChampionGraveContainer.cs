/*
 * Describes one champion grave on a raid map: an Id, an integer IntVector2 Position, a byte
 * Rotation and the ChampionsCatalogId it refers to.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ChampionGraveContainer : IContainer
    {
        public int Id { get; set; }
        public IntVector2 Position { get; set; }
        /// <summary>
        /// A byte allows only 256 distinct rotation values, 0 to 255.
        /// </summary>
        public byte Rotation { get; set; }
        public int ChampionsCatalogId { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}
