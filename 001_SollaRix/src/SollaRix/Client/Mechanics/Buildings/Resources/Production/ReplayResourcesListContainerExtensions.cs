/*
 * Builds one new RaidResourceSack per recorded item, index for index, copying all seven fields, so
 * the result lines up one to one with the container's Items.
 */
using SollaRix.Services.Containers.Raid.Replay;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    /// <summary>
    /// Reverse of RaidHistoryConverter.Convert(RaidResourceSack[]): the sacks a replay recorded,
    /// to lay out on its raid map.
    /// </summary>
    public static class ReplayResourcesListContainerExtensions
    {
        /// <summary>
        /// Empty for a missing list.
        /// </summary>
        public static RaidResourceSack[] GetResourceSacks(this ReplayResourcesListContainer container)
        {
            // A null container counts the same as a container whose Items is null.
            var items = container != null ? container.Items : null;
            if (items == null)
            {
                return new RaidResourceSack[0];
            }
            var sacks = new RaidResourceSack[items.Length];
            for (int i = 0, length = items.Length; i < length; i++)
            {
                var item = items[i];
                // Each item gets its own new sack, so the returned array shares no sack objects
                // with the container.
                sacks[i] = new RaidResourceSack
                {
                    Position = item.Position,
                    Rotation = item.Rotation,
                    ResourceType = item.ResourceType,
                    ResourceAmount = item.ResourceAmount,
                    LayoutType = item.LayoutType,
                    OwnerCatalogId = item.OwnerCatalogId,
                    OwnerClientId = item.OwnerClientId
                };
            }
            // The length always equals items.Length, and sacks[i] comes from items[i].
            return sacks;
        }
    }
}
