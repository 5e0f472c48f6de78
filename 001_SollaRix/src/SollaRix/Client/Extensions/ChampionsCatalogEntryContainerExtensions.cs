/*
 * Navigates champion levels stored in the reference catalog as a chain, where each entry's NextId
 * points to the next level and a negative NextId marks the last. The normalizing helpers divide a
 * stat of the given level by the same stat of the chain's last level, giving a fraction of the
 * maximum. They return NaN when no last level can be found.
 */
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Ultimates;

namespace SollaRix.Client.Extensions
{
	public static class ChampionsCatalogEntryContainerExtensions
	{

		public static ChampionsCatalogEntryContainer GetNextLevel(this ChampionsCatalogEntryContainer container)
		{
			return
				container == null
					? null
						: ReferenceDataScenario.Instance.GetChampionsCatalogEntry(container.NextId);
		}

		/// <summary>
		/// Walks NextId links until an entry with a negative NextId and returns that entry; a level
		/// that is already last is returned as is, and a null container or a lookup that yields
		/// null gives null.
		/// </summary>
		public static ChampionsCatalogEntryContainer GetLastLevel(this ChampionsCatalogEntryContainer container)
		{
			while (true)
			{
				if (container == null || container.NextId < 0)
					return container;

				container =
					ReferenceDataScenario.Instance.GetChampionsCatalogEntry(container.NextId);
			}
		}

		/// <summary>
		/// Health 300 at this level and 1200 at the last level gives 0.25; a null container reaches
		/// the NaN branch because GetLastLevel returns null.
		/// </summary>
		public static float GetNormalizedHealth(this ChampionsCatalogEntryContainer container)
		{
			var lastLevel = container.GetLastLevel();

			if (lastLevel == null)
				return float.NaN;

			float value = container.Health;
			float max = lastLevel.Health;

			return value / max;
		}

		public static float GetNormalizedPreparationTime(this ChampionsCatalogEntryContainer container)
		{
			var lastLevel = container.GetLastLevel();

			if (lastLevel == null)
				return float.NaN;

			// Durations are compared by total seconds in double precision before the result is
			// cast to float.
			var value = container.PreparationTime.TotalSeconds;
			var max = lastLevel.PreparationTime.TotalSeconds;

			return (float)(value / max);
		}

		public static float GetNormalizedPreparationPrice(this ChampionsCatalogEntryContainer container)
		{
			var lastLevel = container.GetLastLevel();

			if (lastLevel == null)
				return float.NaN;

			float value = container.PreparationPrice;
			float max = lastLevel.PreparationPrice;

			return value / max;
		}

		public static float GetNormalizedEnergyBurnSpeed(this ChampionsCatalogEntryContainer container)
		{
			var lastLevel = container.GetLastLevel();

			if (lastLevel == null)
				return float.NaN;

			float value = container.EnergyBurnSpeed;
			float max = lastLevel.EnergyBurnSpeed;

			return value / max;
		}

		/// <summary>
		/// No back links exist, so this scans the whole catalog for the first entry whose NextId
		/// equals this Id, and returns null when none does, as for a first level.
		/// </summary>
		public static ChampionsCatalogEntryContainer GetPreviousLevel(this ChampionsCatalogEntryContainer container)
		{
			if (container == null)
				return null;

			var catalog = ReferenceDataScenario.Instance.ChampionsCatalog;

			foreach (var level in catalog)
			{
				if (level.NextId == container.Id)
					return level;
			}

			return null;
		}

		public static UltimatesDataCatalogEntryContainer GetUltimatesCatalogEntry(this ChampionsCatalogEntryContainer container)
		{
			return
				container == null
					? null
						: ReferenceDataScenario.Instance.GetUltimatesCatalogEntry(container.UltimateId);
		}
	}
}
