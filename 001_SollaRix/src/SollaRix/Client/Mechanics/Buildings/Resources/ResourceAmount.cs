/*
 * A mutable pair of a resource type and its integer amount.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Mechanics.Buildings.Resources
{
    public struct ResourceAmount
    {
        public ResourceTypes Type;
        public int Amount;
    }
}
