// Stand-in for the game server (not the real server): what a player's city keeps beyond its finished buildings
// (construction and upgrades in progress, boosts, mines' last collection, champion graves) and the rules the
// city's requests share: storages as the client counts them, taking and adding resources, builders, the town-hall
// level's limits.
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Services;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;

namespace SollaRix.GameServer
{
	public sealed partial class PlayerState
	{
		/// <summary>
		/// Buildings under construction or upgrade (TowerBuildingId is the level being built) and when each is done.
		/// </summary>
		public readonly List<TBDevContainer> Progress = new List<TBDevContainer>();
		public readonly Dictionary<int, DateTime> ProgressEnds = new Dictionary<int, DateTime>();

		/// <summary>
		/// Boosts by building; an ended one stays (its hours still count for the mine's next collection) until
		/// the client has been told.
		/// </summary>
		public readonly List<BuildingBoost> Boosts = new List<BuildingBoost>();

		/// <summary>
		/// Per mine (client id): when it was last collected (else the player's registration) and what it kept then,
		/// with the part of a unit it was making.
		/// </summary>
		public readonly Dictionary<int, DateTime> LastHarvest = new Dictionary<int, DateTime>();
		public readonly Dictionary<int, double> HarvestKept = new Dictionary<int, double>();

		/// <summary>
		/// Graves of champions fallen in the city (raids add them), collected for their loot.
		/// </summary>
		public readonly List<ChampionGraveLocationContainer> ChampionGraves = new List<ChampionGraveLocationContainer>();

		public TbBuiltContainer GetFinished(int clientId)
		{
			return Finished.Find(b => b.TowerBuildingClientId == clientId);
		}

		public TBDevContainer GetProgress(int clientId)
		{
			return Progress.Find(p => p.ClientId == clientId);
		}

		public BuildingBoost GetBoost(int clientId, DateTime now)
		{
			return Boosts.Find(b => b.ClientId == clientId && b.End > now);
		}
	}

	public sealed class BuildingBoost
	{
		public int ClientId;
		public int CatalogId;
		public DateTime Start;
		public DateTime End;
		public bool FinishSent;
	}

	public sealed partial class Players
	{
		/// <summary>
		/// Finishes what was due by now: a building whose time ran out joins the finished ones.
		/// </summary>
		public void Update(PlayerState state)
		{
			DateTime now = DateTime.UtcNow;

			foreach (TBDevContainer progress in state.Progress.ToArray())
			{
				if (state.ProgressEnds[progress.ClientId] <= now)
					Finish(state, progress, state.ProgressEnds[progress.ClientId]);
			}
		}

		/// <summary>
		/// The piece in progress standing finished at the catalog item's level (a mine starts empty).
		/// </summary>
		public static TbBuiltContainer Built(TbCatalogItemContainer item, TBDevContainer progress)
		{
			TbBuiltContainer built = Built(item, progress.ClientId, progress.Position, progress.Rotation);
			built.Amount = item.ResourceProductionRate > 0 ? 0 : progress.Amount;
			return built;
		}

		/// <summary>
		/// The catalog item standing finished under that client id, where and as it is turned.
		/// </summary>
		public static TbBuiltContainer Built(TbCatalogItemContainer item, int clientId, IntVector2 position, byte rotation)
		{
			return new TbBuiltContainer
			{
				TowerBuildingServerId = item.TowerBuildingId,
				TowerBuildingClientId = clientId,
				TbType = item.TowerBuildingType,
				ResourceType = item.ResourceType,
				Position = position,
				Rotation = rotation,
				OpResult = OperationResult.Ok
			};
		}

		public void Finish(PlayerState state, TBDevContainer progress, DateTime at)
		{
			TbCatalogItemContainer item = _design.GetCatalogItem(progress.TowerBuildingId);

			// Until the new town hall stands the energy counts at the one before (GemsRequests.cs).
			if (item.TowerBuildingType == TbTypes.TownHall)
				UpdateEnergy(state, at);

			state.Progress.Remove(progress);
			state.ProgressEnds.Remove(progress.ClientId);
			state.Finished.Add(Built(item, progress));

			// A mine starts producing when it is done.
			state.LastHarvest[progress.ClientId] = at;
			state.HarvestKept[progress.ClientId] = item.ResourceProductionRate > 0 ? progress.Amount : 0;

			// A main hall finished is one upgraded (achievements, AchievementRequests.cs).
			if (item.TowerBuildingType == TbTypes.TownHall)
				OnPlayerDid(state, SollaRix.Services.Enums.Achievement.AchievementType.UpgradeMainHall, 1);
		}

		/// <summary>
		/// What is in progress, with the times as of now.
		/// </summary>
		public TBDevContainer[] GetProgress(PlayerState state)
		{
			DateTime now = DateTime.UtcNow;

			foreach (TBDevContainer progress in state.Progress)
			{
				TimeSpan remains = state.ProgressEnds[progress.ClientId] - now;
				progress.BuildTimeRemains = remains > TimeSpan.Zero ? remains : TimeSpan.Zero;
				progress.BuildTimeElapsed = _design.GetCatalogItem(progress.TowerBuildingId).BuildTime - progress.BuildTimeRemains;
				progress.OpResult = OperationResult.Ok;
			}

			return state.Progress.ToArray();
		}

		public TbBoostInfoItemContainer[] GetBoosts(PlayerState state)
		{
			DateTime now = DateTime.UtcNow;

			return state.Boosts.Where(b => b.End > now).Select(b => new TbBoostInfoItemContainer
			{
				TbClientId = b.ClientId,
				TbCatalogId = b.CatalogId,
				ElpasedTime = now - b.Start,
				RamainsTime = b.End - now,
				OpResult = OperationResult.Ok
			}).ToArray();
		}

		/// <summary>
		/// What a mine holds: its production rate for every hour since it was last collected (boosted hours
		/// times TB_BOOST_MULTIPLIER), added to what it kept then, up to its capacity.
		/// </summary>
		public int MineAmount(PlayerState state, TbBuiltContainer mine, DateTime now)
		{
			return (int) MineStock(state, mine, now);
		}

		/// <summary>
		/// What a mine holds with the part of a unit it is making (none once it is full).
		/// </summary>
		public double MineStock(PlayerState state, TbBuiltContainer mine, DateTime now)
		{
			TbCatalogItemContainer item = _design.GetCatalogItem(mine.TowerBuildingServerId);
			DateTime since;
			double kept;

			if (!state.LastHarvest.TryGetValue(mine.TowerBuildingClientId, out since))
				since = state.Player.RegistrationDate;

			state.HarvestKept.TryGetValue(mine.TowerBuildingClientId, out kept);

			double hours = (now - since).TotalHours;

			foreach (BuildingBoost boost in state.Boosts.Where(b => b.ClientId == mine.TowerBuildingClientId))
			{
				DateTime from = boost.Start > since ? boost.Start : since;
				DateTime to = boost.End < now ? boost.End : now;

				if (to > from)
					hours += (to - from).TotalHours * (BoostMultiplier - 1);
			}

			return Math.Min(item.ResourceCapacity, kept + item.ResourceProductionRate * hours);
		}

		public float BoostMultiplier
		{
			get
			{
				var property = _design.Design.CommonProperties.CommonPropertEntryContainersList.Find(p => p.Id == "TB_BOOST_MULTIPLIER");
				return property != null ? float.Parse(property.PropValue, System.Globalization.CultureInfo.InvariantCulture) : 1f;
			}
		}

		#region Resources

		/// <summary>
		/// The storages of one resource as the client counts them (BuildingProcessScenario.GatherStorageState):
		/// the town hall's share (the player's amount up to the town-hall capacity) and each storage building,
		/// a building being upgraded at its previous level.
		/// </summary>
		public IList<ResourceStorageState> GatherStorageState(PlayerState state, ResourceTypes resourceType)
		{
			// The town-hall capacities follow the city.
			GetPlayer(state);
			var storages = new List<ResourceStorageState>();
			var buildings = state.Finished.Select(b => new { Id = b.TowerBuildingClientId, Item = _design.GetCatalogItem(b.TowerBuildingServerId), b.Amount })
				.Concat(state.Progress.Where(p => p.TbOperation == TbOperations.Upgrade).Select(p => new { Id = p.ClientId, Item = PreviousLevel(_design.GetCatalogItem(p.TowerBuildingId)), p.Amount }));

			foreach (var building in buildings)
			{
				if (building.Item.TowerBuildingType == TbTypes.TownHall)
				{
					storages.Add(new ResourceStorageState
					{
						Id = building.Id,
						ResourceType = resourceType,
						Capacity = resourceType == ResourceTypes.Gold ? state.Player.TowerHouseGoldCapacity : state.Player.TowerHouseManaCapacity,
						Quantity = resourceType == ResourceTypes.Gold ? state.Player.Gold : state.Player.Mana
					});
				}
				else if (building.Item.ResourceType == resourceType && (building.Item.TowerBuildingType == TbTypes.GoldStorage || building.Item.TowerBuildingType == TbTypes.ManaStorage))
				{
					storages.Add(new ResourceStorageState
					{
						Id = building.Id,
						ResourceType = resourceType,
						Capacity = building.Item.ResourceCapacity,
						Quantity = building.Amount
					});
				}
			}

			return storages;
		}

		/// <summary>
		/// What the town hall and the storages hold of one resource together.
		/// </summary>
		public int Stored(PlayerState state, ResourceTypes resourceType)
		{
			return GatherStorageState(state, resourceType).Sum(s => s.Quantity);
		}

		public void ApplyStorageState(PlayerState state, IList<ResourceStorageState> storages, ResourceTypes resourceType)
		{
			foreach (ResourceStorageState storage in storages)
			{
				TbBuiltContainer built = state.GetFinished(storage.Id);
				TBDevContainer progress = state.GetProgress(storage.Id);
				int catalogId = built != null ? built.TowerBuildingServerId : progress.TowerBuildingId;

				if (_design.GetCatalogItem(catalogId).TowerBuildingType == TbTypes.TownHall)
				{
					if (resourceType == ResourceTypes.Gold)
						state.Player.Gold = storage.Quantity;
					else
						state.Player.Mana = storage.Quantity;
				}
				else if (built != null)
					built.Amount = storage.Quantity;
				else
					progress.Amount = storage.Quantity;
			}
		}

		/// <summary>
		/// Takes the prices (gems from the player's crystals, gold and mana from the storages with
		/// ResourceDiscardExtensions.DiscardResources); with replenish, a shortfall of gold or mana is paid in gems
		/// (GemsResourcesMath.ConvertResourcesToGems). Takes nothing and returns false when the player can't pay.
		/// </summary>
		public bool DiscardResources(PlayerState state, IDictionary<ResourceTypes, int> prices, bool replenish)
		{
			long gems = 0;

			foreach (KeyValuePair<ResourceTypes, int> price in prices)
			{
				if (price.Key == ResourceTypes.Gems)
				{
					gems += price.Value;
					continue;
				}

				int shortfall = price.Value - GatherStorageState(state, price.Key).Sum(s => s.Quantity);

				if (shortfall > 0 && !replenish)
					return false;

				if (shortfall > 0)
					gems += ((long) shortfall).ConvertResourcesToGems(GemsResourcesPriceLevels);
			}

			if (gems > state.Player.Crystals)
				return false;

			state.Player.Crystals -= (int) gems;

			foreach (KeyValuePair<ResourceTypes, int> price in prices.Where(p => p.Key != ResourceTypes.Gems && p.Value > 0))
			{
				IList<ResourceStorageState> storages = GatherStorageState(state, price.Key);
				storages.DiscardResources(price.Value);
				ApplyStorageState(state, storages, price.Key);
			}

			return true;
		}

		public bool DiscardResources(PlayerState state, ResourceTypes resourceType, int amount, bool replenish)
		{
			return DiscardResources(state, new Dictionary<ResourceTypes, int> { { resourceType, amount } }, replenish);
		}

		/// <summary>
		/// Adds to the storages (ResourceDispenseExtensions.DispenseResources) or to the crystals; returns how
		/// much fitted.
		/// </summary>
		public int DispenseResources(PlayerState state, ResourceTypes resourceType, int amount)
		{
			if (resourceType == ResourceTypes.Gems)
			{
				state.Player.Crystals += amount;
				return amount;
			}

			IList<ResourceStorageState> storages = GatherStorageState(state, resourceType);
			int before = storages.Sum(s => s.Quantity);
			storages.DispenseResources(amount, true);
			ApplyStorageState(state, storages, resourceType);
			return storages.Sum(s => s.Quantity) - before;
		}

		public GemsResourcesPriceLevel[] GemsResourcesPriceLevels
		{
			get { return _design.Design.GemsResourcesPriceLevels.Select(l => new GemsResourcesPriceLevel { Resources = l.Resourses, Price = l.Gems }).ToArray(); }
		}

		public GemsPriceLevel[] GemsTimePriceLevels
		{
			get { return _design.Design.GemsToTimePriceLevels.Select(l => new GemsPriceLevel { TimeSpan = l.TimeSpan, Price = l.Gems }).ToArray(); }
		}

		#endregion

		#region Builders and limits

		/// <summary>
		/// Each finished builder's hut is a builder; each building in progress keeps one busy.
		/// </summary>
		public int FreeBuilders(PlayerState state)
		{
			int huts = state.Finished.Count(b => _design.GetCatalogItem(b.TowerBuildingServerId).TowerBuildingType == TbTypes.HutBuilder);
			return huts - state.Progress.Count;
		}

		/// <summary>
		/// Roads and traps are placed and upgraded at once, with no builder (as the client does).
		/// </summary>
		public static bool IsInstant(TbCatalogItemContainer item)
		{
			return item.TowerBuildingType == TbTypes.StraightTile || item.TowerBuildingType == TbTypes.LTurnTile
				|| item.TowerBuildingType == TbTypes.TTurnTile || item.TowerBuildingType == TbTypes.Trap;
		}

		/// <summary>
		/// The finished town hall's level, else the one being upgraded counts at the level before.
		/// </summary>
		public int TownHallLevel(PlayerState state)
		{
			TbBuiltContainer hall = state.Finished.Find(b => _design.GetCatalogItem(b.TowerBuildingServerId).TowerBuildingType == TbTypes.TownHall);
			if (hall != null)
				return _design.GetCatalogItem(hall.TowerBuildingServerId).Level;

			TBDevContainer building = state.Progress.Find(p => _design.GetCatalogItem(p.TowerBuildingId).TowerBuildingType == TbTypes.TownHall);
			return building != null ? _design.GetCatalogItem(building.TowerBuildingId).Level - 1 : 0;
		}

		/// <summary>
		/// The first level of the building an entry belongs to (the sequences name buildings by it).
		/// </summary>
		public int FirstLevelId(int catalogId)
		{
			TbCatalogItemContainer previous;

			while ((previous = Array.Find(_design.Design.Buildings, b => b.NextLevelId == catalogId)) != null)
				catalogId = previous.TowerBuildingId;

			return catalogId;
		}

		public TbCatalogItemContainer PreviousLevel(TbCatalogItemContainer item)
		{
			return Array.Find(_design.Design.Buildings, b => b.NextLevelId == item.TowerBuildingId);
		}

		/// <summary>
		/// How many of a building the town-hall level allows, read as the client's bins read the sequences: a
		/// road's rows at that level are one road each, another building's last row at that level gives its
		/// Quantity.
		/// </summary>
		public int Allowed(PlayerState state, TbCatalogItemContainer item)
		{
			int firstLevelId = FirstLevelId(item.TowerBuildingId);
			SequenceItemContainer[] rows = SequenceRows(state, firstLevelId);

			if (item.TowerBuildingType == TbTypes.StraightTile || item.TowerBuildingType == TbTypes.LTurnTile || item.TowerBuildingType == TbTypes.TTurnTile)
				return rows.Length;

			return rows.Length > 0 ? rows[rows.Length - 1].Quantity : 0;
		}

		public int MaxUpgradeLevel(PlayerState state, TbCatalogItemContainer item)
		{
			SequenceItemContainer[] rows = SequenceRows(state, FirstLevelId(item.TowerBuildingId));
			return rows.Length > 0 ? rows[rows.Length - 1].MaxUpgradeLevel : 0;
		}

		/// <summary>
		/// The pieces of the city, finished or in progress, that are levels of the same building.
		/// </summary>
		public int Placed(PlayerState state, TbCatalogItemContainer item)
		{
			int firstLevelId = FirstLevelId(item.TowerBuildingId);

			return state.Finished.Count(b => FirstLevelId(b.TowerBuildingServerId) == firstLevelId)
				+ state.Progress.Count(p => FirstLevelId(p.TowerBuildingId) == firstLevelId);
		}

		private SequenceItemContainer[] SequenceRows(PlayerState state, int firstLevelId)
		{
			int townHallLevel = TownHallLevel(state);
			return _design.Design.TilesSequenceItems.Where(s => s.TowerBuildingId == firstLevelId && s.TowerHouseLevel == townHallLevel).ToArray();
		}

		#endregion
	}
}
