/*
 * Wraps a list of event records for sending in one message. Each item keeps its explicit tags and
 * dynamic Content, and an empty list may arrive as null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Events
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class EventListContainer : IContainer
    {
        public List<EventItemContainer> EventItemContainers { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
