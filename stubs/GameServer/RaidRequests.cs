// Stand-in for the game server (not the real server): the PvE maps and the raids (Map and Raid requests).
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Raid.Revenge;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Map;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.GameServer
{
	/// <summary>
	/// A campaign map's layout in design.json (PveMapLayouts): its buildings, traps and roads as
	/// a city holds them (catalog id, client id, Position, Rotation) and where raiders start.
	/// </summary>
	public sealed class PveMapLayout
	{
		public string MapName { get; set; }

		public IntVector2 Size { get; set; }

		public IntVector2 StartPosition { get; set; }

		public string SkyboxType { get; set; }

		public TbBuiltContainer[] Buildings { get; set; }
	}

	/// <summary>
	/// What a player keeps of the raids: the campaign maps as this player left them (gold and
	/// mana remaining, best stars) and the raid opened by Raid/Start.
	/// </summary>
	public sealed partial class PlayerState
	{
		public MapGeneralInfoContainer[] PveMaps;

		public RaidStartContainer OpenRaid;

		public int LastRaidId;
	}

	public sealed partial class Players
	{
		/// <summary>
		/// The campaign maps as this player left them; a new player gets them as the design has them.
		/// </summary>
		public MapGeneralInfoContainer[] GetPveMaps(PlayerState state)
		{
			if (state.PveMaps == null)
			{
				state.PveMaps = _design.PveMaps.Select(m => new MapGeneralInfoContainer
				{
					MapId = m.MapId,
					MapName = m.MapName,
					Gold = m.Gold,
					Mana = m.Mana,
					CompaignOrder = m.CompaignOrder,
					StarsAmount = m.StarsAmount,
					OpResult = OperationResult.Ok
				}).ToArray();
			}

			return state.PveMaps;
		}
	}

	public sealed partial class GamePeer
	{
		#region Map

		private void OnMap(NetConnection connection, Session session, MapOpTypes opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case MapOpTypes.GetPveMapByNameNew:
					var request = ContainerSerializer.Read<MapContainer>(msg);
					Send(connection, session, OperationTypes.Map, (byte) opType, GetPveMap(session, request.MapName));
					return;
			}

			Log("no answer for Map sub-op {0}", opType);
		}

		/// <summary>
		/// The named campaign map: its layout from the design, its remaining gold and mana as this
		/// player left them. Roads on neighbouring cells join (a layout's roads never run side by side).
		/// </summary>
		private PveRaidMapContainer GetPveMap(Session session, string mapName)
		{
			if (session.Player == null)
				return NotLoggedIn(new PveRaidMapContainer());

			MapGeneralInfoContainer info = Array.Find(_players.GetPveMaps(session.Player), m => m.MapName == mapName);
			PveMapLayout layout = _design.PveMapLayouts == null ? null : Array.Find(_design.PveMapLayouts, m => m.MapName == mapName);

			if (info == null || layout == null)
			{
				Log("player {0} asked for an unknown PvE map '{1}'", session.Player.Player.Id, mapName);
				return new PveRaidMapContainer { MapName = mapName, OpResult = OperationResult.Error, DebugMessage = "No such map" };
			}

			var tiles = new List<Structure>();
			var traps = new List<Structure>();
			var buildings = new List<Structure>();
			var built = new List<TbBuiltContainer>();

			foreach (TbBuiltContainer template in layout.Buildings)
			{
				TbCatalogItemContainer item = _design.GetCatalogItem(template.TowerBuildingServerId);
				var structure = new Structure { Id = (ushort) template.TowerBuildingClientId, Position = template.Position, Rotation = template.Rotation, Type = item.Title };

				if (item.TowerBuildingType == TbTypes.StraightTile || item.TowerBuildingType == TbTypes.LTurnTile || item.TowerBuildingType == TbTypes.TTurnTile)
					tiles.Add(structure);
				else if (item.TowerBuildingType == TbTypes.Trap)
					traps.Add(structure);
				else
					buildings.Add(structure);

				built.Add(Players.Built(item, template.TowerBuildingClientId, template.Position, template.Rotation));
			}

			var wayPoints = new Pointer[tiles.Count];

			for (int i = 0; i < tiles.Count; i++)
			{
				IntVector2 position = tiles[i].Position;
				wayPoints[i] = new Pointer
				{
					ID = (ushort) i,
					Position = position,
					Nabers = Enumerable.Range(0, tiles.Count)
						.Where(j => Math.Abs(tiles[j].Position.X - position.X) + Math.Abs(tiles[j].Position.Z - position.Z) == 1)
						.Select(j => (ushort) j).ToArray()
				};
			}

			Log("player {0} PvE map '{1}' sent ({2} gold, {3} mana left)", session.Player.Player.Id, mapName, info.Gold, info.Mana);

			return new PveRaidMapContainer
			{
				MapId = info.MapId,
				MapName = info.MapName,
				MapGold = info.Gold,
				MapMana = info.Mana,
				Map = new Map
				{
					Name = layout.MapName,
					Size = layout.Size,
					StartPosition = layout.StartPosition,
					SkyboxType = layout.SkyboxType,
					Tiles = tiles.ToArray(),
					Traps = traps.ToArray(),
					Buildings = buildings.ToArray(),
					WayPoints = wayPoints
				},
				BuiltList = new TBBuiltListContainer { TbBuiltContainers = built, OpResult = OperationResult.Ok },
				DevList = new TBDevListContainer { TbDevContainers = new List<TBDevContainer>(), OpResult = OperationResult.Ok },
				OpResult = OperationResult.Ok
			};
		}

		#endregion

		#region Raid

		private void OnRaid(NetConnection connection, Session session, RaidOpTypes opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case RaidOpTypes.Start:
					Send(connection, session, OperationTypes.Raid, (byte) opType, OnRaidStart(session, ContainerSerializer.Read<RaidStartContainer>(msg)));
					return;

				case RaidOpTypes.EnergySpent:
					Send(connection, session, OperationTypes.Raid, (byte) opType, OnEnergySpent(session, ContainerSerializer.Read<SpentEnergyContainer>(msg)));
					return;

				case RaidOpTypes.Complete:
					Send(connection, session, OperationTypes.Raid, (byte) opType, OnRaidComplete(session, ContainerSerializer.Read<TotalRaidContainer>(msg)));
					return;

				case RaidOpTypes.InstantEnergyRestore:
					OnInstantEnergyRestore(connection, session, opType, msg);
					return;

				case RaidOpTypes.GetReplayData:
					var replay = ContainerSerializer.Read<RaidReplayRequestContainer>(msg);
					Send(connection, session, OperationTypes.Raid, (byte) opType, session.Player == null ? NotLoggedIn(new ReplayRaidMapContainer()) : GetReplayData(session.Player, replay.RaidId));
					return;

				case RaidOpTypes.CommitRevenge:
					var revenge = ContainerSerializer.Read<CommitRevengeRequestContainer>(msg);
					Send(connection, session, OperationTypes.Raid, (byte) opType, session.Player == null ? NotLoggedIn(new CommitRevengeResponseContainer()) : CommitRevenge(session.Player, revenge.RaidId));
					return;
			}

			Log("no answer for Raid sub-op {0}", opType);
		}

		/// <summary>
		/// Opens a raid on the opponent (for a campaign map, the map's id) with a new raid id.
		/// </summary>
		private RaidStartContainer OnRaidStart(Session session, RaidStartContainer request)
		{
			if (session.Player == null)
				return NotLoggedIn(request);

			PlayerState state = session.Player;
			_players.UpdateEnergy(state, DateTime.UtcNow);
			state.OpenRaid = new RaidStartContainer
			{
				RaidId = state.Player.Id * 1000 + ++state.LastRaidId,
				OpponentId = request.OpponentId,
				OpResult = OperationResult.Ok
			};
			StartPvpRaid(state, request.OpponentId);

			Log("player {0} raid {1} on {2} started", state.Player.Id, state.OpenRaid.RaidId, request.OpponentId);
			return state.OpenRaid;
		}

		/// <summary>
		/// Takes the energy a raid burnt from the player's energy brought up to date; the answer
		/// carries what is left. None comes back while a raid runs (the client's
		/// PlayerEnergyRestoreActivity waits while IsInRaid): it counts from the raid's start.
		/// </summary>
		private SpentEnergyContainer OnEnergySpent(Session session, SpentEnergyContainer request)
		{
			if (session.Player == null)
				return NotLoggedIn(request);

			PlayerState state = session.Player;
			if (state.OpenRaid != null)
				state.Player.LastEnergyUpdateTime = DateTime.UtcNow;
			float energy = _players.UpdateEnergy(state, DateTime.UtcNow);
			state.Player.Energy = Math.Max(0, energy - Math.Max(0, request.Energy));

			Log("player {0} spent {1} energy, {2} left", state.Player.Id, request.Energy, state.Player.Energy);
			return new SpentEnergyContainer { Energy = state.Player.Energy, OpResult = OperationResult.Ok };
		}

		/// <summary>
		/// Closes the open raid: the loot the client reports, no more than the campaign map has
		/// left, goes into the player's storages as far as they hold it (DispenseResources); the map
		/// keeps what was not taken and its best stars.
		/// </summary>
		private TotalRaidContainer OnRaidComplete(Session session, TotalRaidContainer request)
		{
			if (session.Player == null)
				return NotLoggedIn(request);

			PlayerState state = session.Player;

			if (state.OpenRaid == null || state.OpenRaid.OpponentId != request.PlayerId)
			{
				request.OpResult = OperationResult.Error;
				request.DebugMessage = "No raid started on " + request.PlayerId;
				Log("player {0} completed a raid on {1} that was not started", state.Player.Id, request.PlayerId);
				return request;
			}

			request.RaidId = state.OpenRaid.RaidId;
			state.OpenRaid = null;

			List<RobberryContainer> looted = request.LootedBuildings ?? new List<RobberryContainer>();
			int gold = Math.Max(0, looted.Where(l => l.ResourceType == ResourceTypes.Gold).Sum(l => l.Loot));
			int mana = Math.Max(0, looted.Where(l => l.ResourceType == ResourceTypes.Mana).Sum(l => l.Loot));

			if (request.RaidClass == RaidClass.Pve)
			{
				MapGeneralInfoContainer map = Array.Find(_players.GetPveMaps(state), m => m.MapId == request.PlayerId);

				if (map == null)
				{
					request.OpResult = OperationResult.Error;
					request.DebugMessage = "No such map " + request.PlayerId;
					return request;
				}

				gold = Math.Min(gold, map.Gold);
				mana = Math.Min(mana, map.Mana);
				map.Gold -= gold;
				map.Mana -= mana;
				int stars = map.StarsAmount;
				map.StarsAmount = Math.Max(map.StarsAmount, Math.Min(3, request.StarsAmount));
				// Achievements (AchievementRequests.cs): the campaign's stars newly won.
				_players.OnPlayerDid(state, AchievementType.GetPveStars, map.StarsAmount - stars);
			}
			else if (request.RaidClass == RaidClass.Pvp && !CompletePvpRaid(state, request, ref gold, ref mana))
				return request;

			if (request.RaidClass == RaidClass.Pvp)
			{
				_players.OnPlayerDid(state, AchievementType.RaidAttackTakeGold, gold);
				_players.OnPlayerDid(state, AchievementType.RaidAttackTakeStars, request.StarsAmount);
			}

			_players.DispenseResources(state, ResourceTypes.Gold, gold);
			_players.DispenseResources(state, ResourceTypes.Mana, mana);

			Log("player {0} raid {1} on {2} complete: {3} stars, {4} gold, {5} mana looted; player has {6} gold, {7} mana",
				state.Player.Id, request.RaidId, request.PlayerId, request.StarsAmount, gold, mana, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana));

			request.OpResult = OperationResult.Ok;
			return request;
		}

		#endregion
	}
}
