/*
 * Plain data holder for a resource sack placed on a raid map: the resource type and amount, its
 * grid position and rotation, the owner's catalog and client ids, and a layout type.
 */
using SollaRix.Services;
using SollaRix.Services.Enums;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    public sealed class RaidResourceSack
    {
        public ResourceTypes ResourceType;
        public int ResourceAmount;
        public IntVector2 Position;
        public byte Rotation;
        public int OwnerCatalogId;
        public int OwnerClientId;
        public string LayoutType;
    }
}
