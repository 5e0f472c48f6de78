/*
 * Extension that lists the catalog id of every champion in the collection in insertion order,
 * regardless of its used or dead flags.
 */
namespace SollaRix.Client.Mechanics.Raid.Champions
{
    public static class RaidChampionsCollectionConverter
    {
        public static int[] GetAvailableChampions(this RaidChampionsCollection collection)
        {
            var data = new int[collection.Count];
            for (var i = 0; i < collection.Count; i++)
            {
                data[i] = collection[i].ChampionCatalogId;
            }
            return data;
        }
    }
}
