/*
 * Holds the game's reference design data on the client and answers lookups against it. Start
 * installs fallback gem price tables and waits for LoadRepositoriesScenario to report that
 * repositories are loaded. The handler then calls ReadDesign, which copies the design arrays into
 * properties, indexes buildings by id, builds the technology tree and leveling lists, and swaps in
 * the design's gem prices. The accessors search those arrays or the id index. Until ReadDesign has
 * run, most return null or a sentinel, and some throw on the unloaded arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.Mechanics.Buildings;
using SollaRix.Client.Mechanics.Bins.Tiles;
using SollaRix.Client.Extensions;
using UnityEngine;

using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.TowerBuildings;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;
using EqualityComparers = SollaRix.Client.Extensions.EqualityComparers;

namespace SollaRix.Client.Network.Scenarios
{
	#region Reference Data
	public sealed class ReferenceDataScenario : INetworkScenario
	{
		/// <summary>
		/// Process-wide single instance. The private constructor means all callers share one set of
		/// loaded reference data.
		/// </summary>
		public static readonly ReferenceDataScenario Instance = new ReferenceDataScenario();
		private ReferenceDataScenario()
		{
			// The tree is created once here. ReadDesign only re-initializes it, so references
			// handed out earlier stay valid.
			TechnologyTree = new TechTree();
		}

		/// <summary>
		/// Index from TowerBuildingId to catalog entry, used by GetCatalogItem(int) in place of a
		/// linear scan over Catalog. It is rebuilt in ReadDesign.
		/// </summary>
		private readonly IDictionary<int, TbCatalogItemContainer> _buildingsCatalogDictionary = new Dictionary<int, TbCatalogItemContainer>(EqualityComparers.Int32EqualityComparer.Instance);

		#region Исключить
		void OnLoadRepositoriesFinished(DesignDataRepositoryContainer design, InstanceDataRepositoryContainer instance)
		{
			// The handler removes itself before reading, so one Start leads to at most one
			// ReadDesign, even if the event fires again.
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
			ReadDesign(design);
		}

		#region INetworkScenario Members

		void INetworkScenario.Start()
		{
			// Fallback prices used until ReadDesign replaces them with the design's tables.
			// Entries pair a duration with a gem price in ascending order, for example 1 hour for
			// 20 gems and 1 day for 260.
			GemsTimePriceLevels = new[]
                                      {
                                          new GemsPriceLevel {TimeSpan = TimeSpan.FromMinutes(1), Price = 1},
                                          new GemsPriceLevel {TimeSpan = TimeSpan.FromHours(1), Price = 20},
                                          new GemsPriceLevel {TimeSpan = TimeSpan.FromDays(1), Price = 260},
                                          new GemsPriceLevel {TimeSpan = TimeSpan.FromDays(7), Price = 1000},
                                      };

			// Fallback resource-to-gem prices, also replaced by ReadDesign. For example, 10000
			// resources are priced at 25 gems.
			GemsResourcesPriceLevels = new[]
                                           {
                                               new GemsResourcesPriceLevel {Resources = 100, Price = 1},
                                               new GemsResourcesPriceLevel {Resources = 1000, Price = 5},
                                               new GemsResourcesPriceLevel {Resources = 10000, Price = 25},
                                               new GemsResourcesPriceLevel {Resources = 100000, Price = 125},
                                               new GemsResourcesPriceLevel {Resources = 1000000, Price = 600},
                                               new GemsResourcesPriceLevel {Resources = 10000000, Price = 3000},
                                           };

			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
		}

		void INetworkScenario.Stop()
		{
			// Unsubscribing here covers a Stop that comes before the load finishes. If the handler
			// already removed itself, removing it again from a standard event has no effect.
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
		}

		#endregion

		public TbCatalogItemContainer[] Catalog { get; private set; }
		public TrapsDataCatalogEntryContainer[] TrapsCatalog { get; private set; }
		public SequenceItemContainer[] TilesSequenceItems { get; private set; }
		public SequenceItemContainer[] TrapsSequenceItems { get; private set; }
		public SequenceItemContainer[] BuildingsSequenceItems { get; private set; }

		public LevelingList TotalLevelingList { get; private set; }
		public TilesLevelingList TilesLevelingList { get; private set; }
		public ChampionTypeContainer[] ChampionTypes { get; private set; }
		public ChampionsCatalogEntryContainer[] ChampionsCatalog { get; private set; }
		public UltimatesDataCatalogEntryContainer[] UltimatesCatalog { get; private set; }
		public GemsPriceLevel[] GemsTimePriceLevels { get; private set; }
		public GemsResourcesPriceLevel[] GemsResourcesPriceLevels { get; private set; }

		public TowerBuildingCharItemContainer[] CharItems { get; private set; }
		public StorageRobberyLimitEntryContainer[] StorageRobberyLimits { get; private set; }
		public ShieldEntryContainer[] ShieldsCatalog { get; private set; }
		public TechTree TechnologyTree { get; private set; }

		#endregion

		public AchievementEntryContainer[] AchievmentsData { get; set; }

		/// <summary>
		/// Loads every reference table from one design snapshot. It may be called again, and each
		/// call replaces the earlier data.
		/// </summary>
		public void ReadDesign(DesignDataRepositoryContainer design)
		{
			Catalog = design.Buildings;
			// Clearing first keeps ids from an earlier design out of the index. With the indexer
			// assignment, a duplicate TowerBuildingId keeps the last entry.
			_buildingsCatalogDictionary.Clear();
			foreach (var item in Catalog)
			{
				_buildingsCatalogDictionary[item.TowerBuildingId] = item;
			}

			TrapsCatalog = design.TrapsData;

			// The tree receives the full sequence list, not only tiles, together with the trap
			// data.
			TechnologyTree.Initialize(design.TilesSequenceItems, design.TrapsData);

			AchievmentsData = design.Achievements;

			// Splits the same sequence list into the tile, trap and building bins and the leveling
			// lists.
			CalculateBins(design.TilesSequenceItems);

			ChampionTypes = design.ChampionTypes;
			ChampionsCatalog = design.Champions;
			UltimatesCatalog = design.UltimatesData;

			var gtspl = design.GemsToTimePriceLevels;
			var grpl = design.GemsResourcesPriceLevels;

			// The design's entries are mapped field by field: Gems becomes Price and TimeSpan is
			// kept. The query is deferred until ToArray below.
			var resGtspl = from i in gtspl
						   select new GemsPriceLevel
									  {
										  Price = i.Gems,
										  TimeSpan = i.TimeSpan
									  };

			var resGrpl = from i in grpl
						  select
							  new GemsResourcesPriceLevel
								  {
									  Price = i.Gems,
									  Resources = i.Resourses
								  };

			// Materializing replaces the fallback tables set in Start.
			GemsTimePriceLevels = resGtspl.ToArray();
			GemsResourcesPriceLevels = resGrpl.ToArray();

			CharItems = design.ChampionToBuildingItems;
			StorageRobberyLimits = design.StorageRobberyLimits;
			ShieldsCatalog = design.Shields;
			// Common properties go to the shared GameConst asset rather than to a property of this
			// class.
			SingletonResourcesAsset<GameConst>.Instance.Read(design.CommonProperties.CommonPropertEntryContainersList);
		}



		#region Accesors

		/// <summary>
		/// Получить базовое описание здания.
		/// </summary>
		/// <param name="title">Идентификатор здания.</param>
		[Obsolete("Use GetCatalogItem(Int32) instead")]
		public TbCatalogItemContainer GetCatalogItem(string title)
		{
			// Linear scan by Title that returns the first match. It returns null when nothing
			// matches or the catalog is not loaded.
			if (Catalog != null)
			{
				for (int index = 0, loopTo = Catalog.Length; index < loopTo; index++)
				{
					TbCatalogItemContainer item = Catalog[index];
					if (item.Title == title)
					{
						return item;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Получить базовое описание апгрейда.
		/// </summary>
		/// <param name="type">Тип апгрейда.</param>
		/// <param name="level">Уровень апгрейда.</param>
		public TbCatalogItemContainer GetCatalogItem(TbTypes type, int level)
		{
			// First entry that has both the type and the exact level, otherwise null.
			return Catalog.FirstOrDefault(i => i.TowerBuildingType == type && i.Level == level);
		}

		public TbCatalogItemContainer GetCatalogItem(int catalogId)
		{
			TbCatalogItemContainer result;
			// TryGetValue leaves result null for an unknown id, and always before ReadDesign,
			// because the index starts empty.
			_buildingsCatalogDictionary.TryGetValue(catalogId, out result);
			return result;
		}

		public TrapsDataCatalogEntryContainer GetTrapsCatalogItem(int catalogId)
		{
			// Null before ReadDesign, in which case the method falls through to return null.
			if (TrapsCatalog != null)
			{
				foreach (var item in TrapsCatalog)
				{
					if (item.TowerBuildingId == catalogId)
						return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Возвращает описание чемпиона по идентификатору.
		/// </summary>
		/// <param name="catalogId"></param>
		/// <returns>null, если запись не найдена.</returns>
		public ChampionsCatalogEntryContainer GetChampionsCatalogEntry(int catalogId)
		{
			// Returns the first entry whose Id matches. ChampionsCatalog must already be loaded.
			for (int index = 0, loopTo = ChampionsCatalog.Length; index < loopTo; index++)
			{
				ChampionsCatalogEntryContainer item = ChampionsCatalog[index];
				if (item.Id == catalogId)
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Возвращает описание чемпиона по типу базового здания.
		/// </summary>
		/// <param name="catalogType">Тип чемпиона.</param>
		/// <returns>null, если запись не найдена.</returns>
		public ChampionsCatalogEntryContainer GetChampionsCatalogEntry(string catalogType)
		{
			// Matches on the Type string, which is case-sensitive and ordinal under ==.
			for (int index = 0, loopTo = ChampionsCatalog.Length; index < loopTo; index++)
			{
				ChampionsCatalogEntryContainer item = ChampionsCatalog[index];
				if (item.Type == catalogType)
				{
					return item;
				}
			}

			return null;
		}

		public UltimatesDataCatalogEntryContainer GetUltimatesCatalogEntry(int catalogId)
		{
			if (UltimatesCatalog == null)
			{
				return null;
			}

			foreach (var item in UltimatesCatalog)
			{
				if (item.Id == catalogId)
					return item;
			}

			return null;
		}

		/// <summary>
		/// Возвращает идентификатор записи о чемпионе по типу записи.
		/// </summary>
		/// <param name="catalogType">Тип чемпиона.</param>
		/// <returns>-1, если запись не найдена.</returns>
		public int GetChampionsCatalogId(string catalogType)
		{
			ChampionsCatalogEntryContainer item = GetChampionsCatalogEntry(catalogType);
			// Uses -1 as the not-found value, unlike GetCatalogId, which uses int.MinValue.
			return item != null ? item.Id : -1;
		}

		/// <summary>
		/// Возвращает тип записи о чемпионе по идентификатору записи.
		/// </summary>
		/// <param name="catalogId">Иденитфикатор записи о чемпионе.</param>
		/// <returns>Пустую строку, если запись не найдена.</returns>
		public string GetChampionsCatalogType(string catalogId)
		{
			// The argument is parsed as an entry id and matched against Id.
			int id;
			// For example, "12" returns the Type of the entry with Id 12, while "abc" or an
			// unknown id returns an empty string.
			ChampionsCatalogEntryContainer item = int.TryParse(catalogId, out id) ? GetChampionsCatalogEntry(id) : null;
			return item != null ? item.Type : string.Empty;
		}

		/// <summary>
		/// Получить идентификатор базового описания.
		/// </summary>
		/// <param name="title">Идентификатор здания.</param>
		public int GetCatalogId(string title)
		{
			TbCatalogItemContainer item = GetCatalogItem(title);
			// int.MinValue marks a missing title.
			return item != null ? item.TowerBuildingId : int.MinValue;
		}

		/// <summary>
		/// Получить клиентский тип здания.
		/// </summary>
		/// <param name="catalogId">Идентификатор базового описания здания.</param>
		public string GetClientType(int catalogId)
		{
			TbCatalogItemContainer item = GetCatalogItem(catalogId);
			return item != null ? item.Title : String.Empty;
		}

		/// <summary>
		/// Получить тип здания.
		/// </summary>
		/// <param name="catalogId">Идентификатор записи.</param>
		public TbTypes GetBuildingType(int catalogId)
		{
			// A TbTypes value cannot be null, so a missing id throws KeyNotFoundException instead
			// of returning a sentinel.
			TbCatalogItemContainer item = GetCatalogItem(catalogId);
			if (item != null)
			{
				return item.TowerBuildingType;
			}

			throw new KeyNotFoundException("Catalog item not found: " + catalogId);
		}

		/// <summary>
		/// Получить записи из базового описания по типу.
		/// </summary>
		/// <param name="types">Тип строения.</param>
		/// <returns>Записи из базового описания.</returns>
		public IEnumerable<TbCatalogItemContainer> GetCatalogItems(TbTypes types)
		{
			// This is an iterator, so Catalog is read only when enumeration starts, not when the
			// method is called.
			int index = 0, loopTo = Catalog.Length;
			while (index < loopTo)
			{
				TbCatalogItemContainer itemContainer = Catalog[index];
				// Entries at level 0 are skipped. For a type with levels 0, 1 and 2, only levels 1
				// and 2 are yielded, in catalog order.
				if (itemContainer.TowerBuildingType == types && itemContainer.Level > 0)
				{
					yield return itemContainer;
				}

				index++;
			}
		}

		/// <summary>
		/// Получить описание ограничения на ресурсы по уровню здания.
		/// </summary>
		/// <param name="townHallLevel">уровень здания.</param>
		public StorageRobberyLimitEntryContainer GetStorageLimit(int townHallLevel)
		{
			// Returns the first limit for that exact town hall level, or null when no level
			// matches.
			foreach (var item in StorageRobberyLimits)
			{
				if (item.TownHallLevel == townHallLevel)
					return item;
			}

			return null;
		}

		public bool IsCharAvailable(int charCatalogId, int buildingCatalogId)
		{
			for (int index = 0, loopTo = CharItems.Length; index < loopTo; index++)
			{
				TowerBuildingCharItemContainer item = CharItems[index];
				// Null entries are skipped. The result is true as soon as one entry links this
				// char id to this building id.
				if (item != null && item.CharId == charCatalogId && item.TowerBuilingId == buildingCatalogId)
				{
					return true;
				}
			}

			return false;
		}

		public List<TowerBuildingCharItemContainer> GetAvailableCharItems(int buildingCatalogId)
		{
			// A new list on each call, so callers may change it. It is empty when nothing matches
			// and keeps the order of CharItems.
			var result = new List<TowerBuildingCharItemContainer>();

			for (int index = 0, loopTo = CharItems.Length; index < loopTo; index++)
			{
				TowerBuildingCharItemContainer item = CharItems[index];
				if (item != null && item.TowerBuilingId == buildingCatalogId)
				{
					result.Add(item);
				}
			}

			return result;
		}

		public ShieldEntryContainer GetShieldEntry(int entryId)
		{
			for (int index = 0, loopTo = ShieldsCatalog.Length; index < loopTo; index++)
			{
				ShieldEntryContainer item = ShieldsCatalog[index];
				if (item.Id == entryId)
				{
					return item;
				}
			}

			return null;
		}

		public int GetOpponentLookupPrice(int townHallLevel)
		{
			for (int index = 0, loopTo = Catalog.Length; index < loopTo; index++)
			{
				TbCatalogItemContainer item = Catalog[index];
				// The price is read from the TownHall catalog entry at that level. For example,
				// level 3 uses the TownHall entry with Level 3.
				if (item.TowerBuildingType == TbTypes.TownHall && item.Level == townHallLevel)
				{
					return item.OpponentLookupPrice;
				}
			}

			// -1 means no TownHall entry exists for that level.
			return -1;
		}
		#endregion

		#region Hack

		[Obsolete("Требуется отрефакторить технологическое дерево и привести его в нормальный вид.")]
		private void CalculateBins(IList<SequenceItemContainer> listContainers)
		{
			// Partitions the sequence items into three bins by building type and keeps their input
			// order.
			var tilesProductionBuildings = new List<SequenceItemContainer>();
			var trapsProductionBuildings = new List<SequenceItemContainer>();
			var upgradeBuildings = new List<SequenceItemContainer>();

			//  Формирование и распределение бинов по категориям строений
			for (int index = 0, loopTo = listContainers.Count; index < loopTo; index++)
			{
				SequenceItemContainer item = listContainers[index];
				switch (item.TbType)
				{
					// StraightTile, LTurnTile and TTurnTile all count as tiles, so TilesLevelingList covers
					// every tile kind.
					case TbTypes.StraightTile:
						tilesProductionBuildings.Add(item);
						break;
					case TbTypes.LTurnTile:
						tilesProductionBuildings.Add(item);
						break;
					case TbTypes.TTurnTile:
						tilesProductionBuildings.Add(item);
						break;

					case TbTypes.Trap:
						trapsProductionBuildings.Add(item);
						break;

					case TbTypes.GoldMine:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.ManaMine:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.HutBuilder:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.Tavern:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.GoldStorage:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.Portal:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.Forge:
						upgradeBuildings.Add(item);
						break;

					case TbTypes.TownHall:
						upgradeBuildings.Add(item);
						break;
					case TbTypes.ManaStorage:
						upgradeBuildings.Add(item);
						break;
					default:
						// Types not listed are logged and left out of all three bins. They still
						// appear in TotalLevelingList, which is built from the full list.
						Debug.LogError("Unhandled TbTypes." + item.TbType);
						break;
				}
			}

			//  Список шагов всех строений
			TotalLevelingList = new LevelingList(listContainers);

			//  Список шагов плиток
			TilesLevelingList = new TilesLevelingList(tilesProductionBuildings);

			TilesSequenceItems = tilesProductionBuildings.ToArray();
			TrapsSequenceItems = trapsProductionBuildings.ToArray();
			BuildingsSequenceItems = upgradeBuildings.ToArray();
		}

		#endregion
	}
	#endregion
}
