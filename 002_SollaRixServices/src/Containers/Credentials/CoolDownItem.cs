/*
 * Pairs an int shield id with a cooldown duration. It is the element type of
 * PlayerContainer.ShieldCooldownRemainsList and does not implement IContainer.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class CoolDownItem
    {
        public CoolDownItem()
        {

        }

        public int ShieldId { get; set; }
        public TimeSpan CooldownTimeSpan { get; set; }
    }
}
