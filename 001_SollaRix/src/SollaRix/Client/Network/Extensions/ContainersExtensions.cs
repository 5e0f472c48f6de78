using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;

namespace SollaRix.Client.Network.Extensions
{
    /// <summary>
    /// A set of extension methods to work with containers instancies.
    /// </summary>
    public static class ContainersExtensions
    {
		/// <summary>
		/// Retrieves the champions catalog entry that matches the champion of the given champion building.
		/// </summary>
		/// <param name="container">A container of type <see cref="PlayerChampionBuildingContainer"/>.</param>
		/// <returns>The matching <see cref="ChampionsCatalogEntryContainer"/> or null if the container is null or no entry matches.</returns>
		public static ChampionsCatalogEntryContainer GetChampionCatalogEntryContainer(this PlayerChampionBuildingContainer container)
		{
			// A null container returns null rather than throwing.
			if (container != null)
			{
				// Linear scan of the catalog; returns the first entry whose Id equals CharId, or
				// null when none matches.
				ChampionsCatalogEntryContainer[] catalog = ReferenceDataScenario.Instance.ChampionsCatalog;
				for (int i = 0, count = catalog.Length; i < count; i++)
				{
					ChampionsCatalogEntryContainer entry = catalog[i];
					if (entry.Id == container.CharId)
					{
						return entry;
					}
				}
			}
			return null;
		}
    }
}
