/*
 * Carries an instant energy restore: an Energy amount and a Gems count.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid {
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class InstantEnergyRestoreContainer : IContainer {
        /// <summary>
        /// Energy is a fractional Single, unlike the integer gold, mana and gem counts in the other
        /// containers.
        /// </summary>
        public Single Energy { get; set; }
        public Int32 Gems { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}
