/*
 * iOS purchase payload that adds transaction and receipt strings but no signature; it travels on
 * the wire as tag 22 of the base.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Inapps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class IosInappDataContainer : InappDataContainerBase
    {
        public string Transaction { get; set; }
        public string Receipt { get; set; }
    }
}
