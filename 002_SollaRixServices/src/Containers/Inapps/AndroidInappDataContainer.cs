/*
 * Android purchase payload that adds transaction, receipt and signature strings to the base Item;
 * it travels on the wire as subtype tag 23 of the base.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Inapps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class AndroidInappDataContainer : InappDataContainerBase
    {
        public string Transaction { get; set; }
        public string Receipt { get; set; }
        public string Signature { get; set; }
    }
}
