/*
 * Common root of the three purchase payloads, holding the item name and the shared result fields.
 */
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Inapps
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [ProtoInclude(21, typeof(DevInappDataContainer))]
    [ProtoInclude(22, typeof(IosInappDataContainer))]
    [ProtoInclude(23, typeof(AndroidInappDataContainer))]
    public abstract class InappDataContainerBase : IContainer
    {
        public string Item { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}
