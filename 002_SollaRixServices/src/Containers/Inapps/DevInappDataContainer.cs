/*
 * Adds no members of its own; sending it only marks the purchase as the subtype behind tag 21.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Inapps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class DevInappDataContainer : InappDataContainerBase
    {
    }
}
