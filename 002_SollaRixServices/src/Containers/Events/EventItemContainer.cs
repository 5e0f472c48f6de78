/*
 * Single event record whose fields carry fixed protobuf tags 1 to 7, so the tags, not the property
 * names, define its wire layout and must stay stable.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Events
{
    [Serializable]
    [ProtoContract]
    public class EventItemContainer : IContainer
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public EventTypes EventType { get; set; }

        [ProtoMember(3)]
        public bool Viewed { get; set; }

        [ProtoMember(4)]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Declared as the IContainer interface, so DynamicType makes protobuf-net write the
        /// concrete type with the value and rebuild it on read.
        /// </summary>
        [ProtoMember(5, DynamicType = true)]
        public IContainer Content { get; set; }

        #region Service properties

        [ProtoMember(6)]
        public string DebugMessage { get; set; }

        [ProtoMember(7)]
        public OperationResult OpResult { get; set; }

        #endregion

    }
}
