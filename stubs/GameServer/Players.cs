// Stand-in for the game server (not the real server): the players it knows, kept in memory by device id.
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Damage;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.GameServer
{
	/// <summary>
	/// One player: the profile and the city. Lost when the server stops.
	/// </summary>
	public sealed partial class PlayerState
	{
		public string DeviceId;

		public PlayerContainer Player;

		public readonly List<TbBuiltContainer> Finished = new List<TbBuiltContainer>();
	}

	/// <summary>
	/// A device id seen for the first time gets a new player with the starting city of the design
	/// data; afterwards the same device id finds the same player.
	/// </summary>
	public sealed partial class Players
	{
		private readonly DesignData _design;
		private readonly Dictionary<string, PlayerState> _byDevice = new Dictionary<string, PlayerState>();
		private int _nextId = 1;

		public Players(DesignData design)
		{
			_design = design;
		}

		public PlayerState Find(string deviceId)
		{
			PlayerState state;
			return _byDevice.TryGetValue(deviceId ?? string.Empty, out state) ? state : null;
		}

		public PlayerState FindOrCreate(string deviceId, out bool created)
		{
			PlayerState state = Find(deviceId);
			created = state == null;

			if (created)
			{
				state = Create(deviceId ?? string.Empty);
				_byDevice.Add(state.DeviceId, state);
			}

			return state;
		}

		/// <summary>
		/// The player with the figures that follow from the city brought up to date, the energy as of now.
		/// </summary>
		public PlayerContainer GetPlayer(PlayerState state)
		{
			PlayerContainer player = state.Player;
			UpdateEnergy(state, DateTime.UtcNow);

			player.TowerHouseLevel = 0;
			player.TowerHouseGoldCapacity = 0;
			player.TowerHouseManaCapacity = 0;

			// A building being upgraded counts at its previous level, as in GatherStorageState and TownHallLevel.
			var items = state.Finished.Select(b => _design.GetCatalogItem(b.TowerBuildingServerId))
				.Concat(state.Progress.Where(p => p.TbOperation == TbOperations.Upgrade).Select(p => PreviousLevel(_design.GetCatalogItem(p.TowerBuildingId))));

			foreach (TbCatalogItemContainer item in items)
			{
				if (item.TowerBuildingType == TbTypes.TownHall)
					player.TowerHouseLevel = item.Level;

				player.TowerHouseGoldCapacity += item.GoldCapacity;
				player.TowerHouseManaCapacity += item.ManaCapacity;
			}

			player.OpResult = OperationResult.Ok;
			return player;
		}

		/// <summary>
		/// Everything the client keeps about its own player, as LoadRepositoriesScenario asks for it.
		/// Mines hold what they made since they were last collected (CityRules.cs); they count on from the
		/// amount sent, as the client does (ResourceProductionBuildingComponent.LoadActualState).
		/// </summary>
		public InstanceDataRepositoryContainer GetInstanceRepository(PlayerState state)
		{
			Update(state);
			DateTime now = DateTime.UtcNow;

			foreach (TbBuiltContainer built in state.Finished)
			{
				TbCatalogItemContainer item = _design.GetCatalogItem(built.TowerBuildingServerId);

				if (item.ResourceProductionRate > 0)
				{
					built.Amount = MineAmount(state, built, now);
					state.LastHarvest[built.TowerBuildingClientId] = now;
					state.HarvestKept[built.TowerBuildingClientId] = built.Amount;
				}
			}

			return new InstanceDataRepositoryContainer
			{
				Player = GetPlayer(state),
				Champions = GetChampions(state),
				ChampionsForBuildings = GetChampionsForBuildings(state),
				ChampionGraves = state.ChampionGraves.ToArray(),
				ProgressBuildings = GetProgress(state),
				FinishedBuildings = state.Finished.ToArray(),
				BuildingBoosts = GetBoosts(state),
				DamagedStructuresListContainer = new StructuresDamageListContainer { DamagedBuildingsClientIds = new List<int>(state.DamagedBuildings), OpResult = OperationResult.Ok },
				Events = GetEvents(state),
				PveMaps = GetPveMaps(state),
				PlayerSocialNetworks = GetSocialNetworks(state),
				PlayerAchievements = GetAchievements(state).PlayerAchievements,
				PlayerAchievementRewards = GetAchievementRewards(state),
				OpResult = OperationResult.Ok
			};
		}

		private PlayerState Create(string deviceId)
		{
			DateTime now = DateTime.UtcNow;
			StartingPlayer start = _design.StartingPlayer;

			var state = new PlayerState { DeviceId = deviceId };
			int id = _nextId++;

			float energy = 0;

			foreach (TbBuiltContainer template in _design.StartingCity)
			{
				TbCatalogItemContainer item = _design.GetCatalogItem(template.TowerBuildingServerId);

				state.Finished.Add(Built(item, state.Finished.Count + 1, template.Position, template.Rotation));
				energy += item.MaxEnergy;
			}

			state.Player = new PlayerContainer
			{
				Id = id,
				// The game server names a new player by its device id; the player picks another name when registering.
				Login = deviceId,
				RegistrationDate = now,
				LastEntryDate = now,
				CurrentLevel = 1,
				Gold = start.Gold,
				Mana = start.Mana,
				Crystals = start.Crystals,
				Rating = start.Rating,
				ProfileState = 0,
				Energy = energy,
				LastEnergyUpdateTime = now,
				ShieldCooldownRemainsList = new List<CoolDownItem>()
			};

			return state;
		}
	}
}
