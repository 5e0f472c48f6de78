/*
 * Turns the town-hall sequence tables from reference data into three bins: tiles, traps and
 * buildings. Each bin is seeded with the objects already on the player's map. Start subscribes to
 * context changes. Entering the city builder player-map context rebuilds the bins and starts
 * listening for town hall level changes, and each level change rebuilds them again from the player
 * map. Pieces taken off the map go back to the matching bin through ReturnObject. GetBin picks a
 * bin from a component, a tile type or a building type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Contexts;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Bins;
using SollaRix.Client.Mechanics.Bins.Quantity;
using SollaRix.Client.Mechanics.Bins.Tiles;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;
using EqualityComparers = SollaRix.Client.Extensions.EqualityComparers;

namespace SollaRix.Client.CityBuilder
{
	public sealed class ObjectsSequenceManager : IGameLogicActivity
	{
		#region Singleton

		/// <summary>
		/// Instance creates this lazily, and Stop and Destroy clear it. The next access after
		/// either builds a fresh manager, which listens for context changes only after its Start
		/// runs.
		/// </summary>
		private static ObjectsSequenceManager _instance;

		public static ObjectsSequenceManager Instance
		{
			get { return _instance ?? (_instance = new ObjectsSequenceManager(global::Assets.Scripts.Contexts.ContextManager.Instance)); }
		}

		#endregion

		private readonly global::Assets.Scripts.Contexts.ContextManager _contextManager;

		/// <summary>
		/// Set by RefreshSequences and null before its first run. Each refresh assigns new bin
		/// objects, so a reference kept from before a refresh still points to the old bin.
		/// </summary>
		public TilesBin TilesBin { get; private set; }

		public QuantityBin TrapsBin { get; private set; }

		public QuantityBin BuildingsBin { get; private set; }

		private ObjectsSequenceManager(global::Assets.Scripts.Contexts.ContextManager contextManager)
		{
			_contextManager = contextManager;
		}

		void IGameLogicActivity.Start()
		{
			_contextManager.ContextChanged += OnContextChanged;
		}

		void IGameLogicActivity.Update()
		{
		}

		void IGameLogicActivity.Stop()
		{
			_contextManager.ContextChanged -= OnContextChanged;
			_instance = null;
		}

		void IGameLogicActivity.Destroy()
		{
			_instance = null;
		}

		/// <summary>
		/// Any context other than the city builder player map unsubscribes, so town hall level
		/// changes there trigger no rebuild.
		/// </summary>
		private void OnContextChanged(global::Assets.Scripts.Contexts.LocalContextType previousContextType, global::Assets.Scripts.Contexts.LocalContextType newContextType)
		{
			if (_contextManager.IsCityBuilderPlayerMapContextActive())
			{
				var map = MapManager.Instance.Map;
				RefreshSequences(map);
				BuildingProcessScenario.Instance.TownHallLevelChanged += OnTownHallLevelChanged;
			}
			else
			{
				BuildingProcessScenario.Instance.TownHallLevelChanged -= OnTownHallLevelChanged;
			}
		}

		private void RefreshSequences(Map map)
		{
			var townHallLevel = BuildingProcessScenario.Instance.TownHallLevel;
			var referenceData = ReferenceDataScenario.Instance;

			var tilesBinMembers = TranslateToTiles(referenceData.TilesSequenceItems, townHallLevel);
			// Each bin combines the catalog members for the current town hall level with the
			// matching objects already placed on the map.
			TilesBin = new TilesBin(tilesBinMembers, map.Tiles);

			var trapsBinMembers = TranslateToQuantity(referenceData.TrapsSequenceItems, townHallLevel);
			TrapsBin = new QuantityBin(trapsBinMembers, map.Traps);

			var buildingsBinMembers = TranslateToQuantity(referenceData.BuildingsSequenceItems, townHallLevel);
			BuildingsBin = new QuantityBin(buildingsBinMembers, map.Buildings);
		}

		public void ReturnObject(TileComponent tileComponent)
		{
			// Pieces are only returned to a bin while a game screen is open; otherwise the call
			// does nothing.
			if (GameLogic.Instance.GameScreen == SollaRix.Services.Screen.None)
			{
				return;
			}

			// The Type string is what gets pushed. It matches the catalog Title that each bin
			// member takes as its Type in the Translate methods.
			var objectType = tileComponent.Type;

			switch (tileComponent.TileType)
			{
				case TileType.Tile:
					TilesBin.Push(objectType);
					break;
				case TileType.Trap:
					TrapsBin.Push(objectType);
					break;
				case TileType.Building:
					BuildingsBin.Push(objectType);
					break;
			}
		}

		public IBin GetBin(TileComponent tileComponent)
		{
			return tileComponent != null ? GetBin(tileComponent.TileType) : null;
		}

		public IBin GetBin(TileType tileType)
		{
			switch (tileType)
			{
				case TileType.Tile:
					return TilesBin;
				case TileType.Trap:
					return TrapsBin;
				case TileType.Building:
					return BuildingsBin;
				default:
					// RoadBlock, ResourceSack and every other type have no bin; callers get null
					// and must handle it.
					Debug.LogError("Not implemented: TileType." + tileType);
					return null;
			}
		}

		public IBin GetBin(TbTypes buildingType)
		{
			return GetBin(MapConverter.ToTileType(buildingType));
		}

		private void OnTownHallLevelChanged()
		{
			// Rebuilds from PlayerIdentityScenario's player map, not MapManager's map, which
			// OnContextChanged uses.
			RefreshSequences(PlayerIdentityScenario.Instance.PlayerMap);
		}

		/// <summary>
		/// Builds one member per distinct TowerBuildingId, in first-seen order. Counts come from
		/// the row at the current town hall level. Example: at level 2, rows A/2/qty 3, A/3/qty 3
		/// and A/4/qty 5 give TotalCount 3 and NextTownHallLevel 4, because level 3 does not raise
		/// the quantity.
		/// </summary>
		private static QuantityBinMember[] TranslateToQuantity(IList<SequenceItemContainer> containers, int townHallLevel)
		{
			var processedTbItems = new HashSet<int>(EqualityComparers.Int32EqualityComparer.Instance);
			var binMembers = new List<QuantityBinMember>();
			var referenceData = ReferenceDataScenario.Instance;

			for (int i = 0, count = containers.Count; i < count; i++)
			{
				var container = containers[i];

				// The id set keeps one member per catalog id, however many level rows that id has.
				if (!processedTbItems.Contains(container.TowerBuildingId))
				{
					processedTbItems.Add(container.TowerBuildingId);
					
					var catalogItem = referenceData.GetCatalogItem(container.TowerBuildingId);

					binMembers.Add(new QuantityBinMember
					{
						CatalogId = container.TowerBuildingId,
						Type = catalogItem.Title,
						NextTownHallLevel = -1
					});
				}

				// If several rows share the current level for one id, the last one read sets the
				// counts.
				if (container.TowerHouseLevel == townHallLevel)
				{
					QuantityBinMember bin = null;
					
					for (int j = 0; j < binMembers.Count; j++)
					{
						var binMember = binMembers[j];
						
						if (binMember.CatalogId == container.TowerBuildingId)
						{
							bin = binMember;
							break;
						}
					}

					// Always found here, because the block above has already added a member for
					// this id.
					if (bin != null)
					{
						bin.FreeCount = container.Quantity;
						bin.TotalCount = container.Quantity;
						bin.MaxUpgradeLevel = container.MaxUpgradeLevel;
						bin.NextTownHallLevel = -1;
					}
				}
			}

			// NextTownHallLevel ends as the nearest later level that raises the quantity. For
			// example, rows for levels 3 and 5 with quantities above the current total leave it
			// at 3 whatever their order. It stays -1
			// when no later level raises it.
			for (int i = 0, count = binMembers.Count; i < count; i++)
			{
				var binMember = binMembers[i];
				
				// look one level ahead
				for (int j = 0, count2 = containers.Count; j < count2; j++)
				{
					var container = containers[j];
					
					if (container.TowerBuildingId == binMember.CatalogId && container.TowerHouseLevel > townHallLevel && container.Quantity > binMember.TotalCount
						&& (binMember.NextTownHallLevel < 0 || container.TowerHouseLevel < binMember.NextTownHallLevel))
					{
						binMember.NextTownHallLevel = container.TowerHouseLevel;
					}
				}
			}

			return binMembers.ToArray();
		}

		/// <summary>
		/// Rows at the current level give Count 1 and copy SequenceIndex and MaxUpgradeLevel onto
		/// the first member with that id. Rows at other levels give Count 0.
		/// </summary>
		private static List<TilesBinMember> TranslateToTiles(IList<SequenceItemContainer> containers, int townHallLevel)
		{
			var processedTbItems = new HashSet<int>(EqualityComparers.Int32EqualityComparer.Instance);
			var binMembers = new List<TilesBinMember>(containers.Count);
			var referenceData = ReferenceDataScenario.Instance;

			for (int i = 0, count = containers.Count; i < count; i++)
			{
				var container = containers[i];
				
				// The catalog item is looked up for every row, before the id check.
				var catalogItem = referenceData.GetCatalogItem(container.TowerBuildingId);
				
				if (!processedTbItems.Contains(container.TowerBuildingId))
				{
					binMembers.Add(new TilesBinMember
					{
						CatalogId = container.TowerBuildingId,
						Type = catalogItem.Title,
						Count = container.TowerHouseLevel == townHallLevel ? 1 : 0
					});
				}

				if (container.TowerHouseLevel == townHallLevel)
				{
					TilesBinMember bin = null;
					
					foreach (var binMember in binMembers)
					{
						if (binMember.CatalogId == container.TowerBuildingId)
						{
							bin = binMember;
							break;
						}
					}

					if (bin != null)
					{
						bin.SequenceIndex = container.SequenceIndex;
						bin.MaxUpgradeLevel = container.MaxUpgradeLevel;
						bin.NextTownHallLevel = -1;
					}
				}
			}

			for (int i = 0, count = binMembers.Count; i < count; i++)
			{
				var binMember = binMembers[i];

				// look one level ahead
				for (int j = 0, count2 = containers.Count; j < count2; j++)
				{
					var container = containers[j];
					
					// NextTownHallLevel ends as the lowest level at or above the current one among
					// rows for this id. A value of 0 or below counts as unset. Example: at level
					// 2, rows at levels 5 and 3 give 3.
					if (container.TowerBuildingId == binMember.CatalogId && container.TowerHouseLevel >= townHallLevel)
					{
						if (binMember.NextTownHallLevel > 0)
						{
							binMember.NextTownHallLevel = Math.Min(binMember.NextTownHallLevel, container.TowerHouseLevel);
						}
						else
						{
							binMember.NextTownHallLevel = container.TowerHouseLevel;
						}
					}
				}
			}

			return binMembers;
		}
	}
}
