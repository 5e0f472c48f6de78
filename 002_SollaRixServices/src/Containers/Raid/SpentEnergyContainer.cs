/*
 * Carries a single float energy amount spent in a raid, together with the status pair. The float
 * keeps fractional amounts that an int would cut off.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public class SpentEnergyContainer : IContainer
    {
        public float Energy { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
