/*
 * Carries event ids as a plain int array; once the message passes through protobuf-net, an empty
 * array and null are not told apart.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Events
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CheckViewedEventsContainer:IContainer
    {
        public int[] EventIds { get; set; } 

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
