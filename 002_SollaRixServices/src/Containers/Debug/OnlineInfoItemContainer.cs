/*
 * Debug record of one online player: id, nickname and last entry time, plus RakNet connection
 * counters for packets, bytes and resends, and a remote time, alongside the usual service fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Debug
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class OnlineInfoItemContainer : IContainer
    {
        public int PlayerId { get; set; }

        public string NickName { get; set; }

        public DateTime LastEntryDateTime { get; set; }


        #region RakNet

        /// <summary>
        /// The counters are long, so large traffic totals fit without overflowing an int; values
        /// are stored as given, with no unit conversion in this class.
        /// </summary>
        public long RemoteUniqueIdentifier { get; set; }

        public long SentPackets { get; set; }

        public long SentBytes { get; set; }

        public long ReceivedPackets { get; set; }

        public long ReceivedBytes { get; set; }

        public long ResentMessages { get; set; }

        public double RemoteTime { get; set; }

        #endregion

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
