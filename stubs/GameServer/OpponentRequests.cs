// Stand-in for the game server (not the real server): raids on other players - OpponentElection (a random
// opponent in the rating range, unlock, the revenge opponent), the PvP side of Raid/Start and Raid/Complete
// (ratings, loot, damage and graves in the defender's city, the stored raid and its events), Raid/GetReplayData
// and Raid/CommitRevenge.
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.OpponentElection;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Raid.Revenge;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.GameServer
{
	/// <summary>
	/// What a player keeps of raids on other players: the opponent found and locked, until when this
	/// player is being raided, the buildings damaged in its city and its events (the inbox).
	/// </summary>
	public sealed partial class PlayerState
	{
		public PlayerState LockedOpponent;

		public DateTime RaidedUntil;

		public readonly List<int> DamagedBuildings = new List<int>();

		public readonly List<EventItemContainer> Events = new List<EventItemContainer>();
	}

	/// <summary>
	/// A completed PvP raid as Raid/Complete gave it, with both players as they were.
	/// </summary>
	public sealed class StoredRaid
	{
		public TotalRaidContainer Raid;
		public PlayerState Attacker;
		public PlayerState Defender;
		public ReplayPlayerInfoContainer AttackerInfo;
		public ReplayPlayerInfoContainer DefenderInfo;
		public bool Revenged;
	}

	public sealed partial class Players
	{
		private readonly Dictionary<int, StoredRaid> _raids = new Dictionary<int, StoredRaid>();
		private int _nextEventId = 1;

		public IEnumerable<PlayerState> All
		{
			get { return _byDevice.Values; }
		}

		public PlayerState FindById(int id)
		{
			return _byDevice.Values.FirstOrDefault(p => p.Player.Id == id);
		}

		/// <summary>
		/// A PvP raid on the player runs (from Raid/Start until its Complete, or the raid's time).
		/// </summary>
		public bool IsBeingRaided(PlayerState state)
		{
			return state.RaidedUntil > DateTime.UtcNow;
		}

		/// <summary>
		/// Another player found this one and holds it (until unlock, another search or a complete).
		/// </summary>
		public bool IsLocked(PlayerState state)
		{
			return _byDevice.Values.Any(p => p.LockedOpponent == state);
		}

		public bool IsShielded(PlayerState state)
		{
			return state.ShieldEnds > DateTime.UtcNow;
		}

		public int CommonProperty(string id)
		{
			var property = _design.Design.CommonProperties.CommonPropertEntryContainersList.Find(p => p.Id == id);
			return property != null ? int.Parse(property.PropValue) : 0;
		}

		public StoredRaid GetRaid(int raidId)
		{
			StoredRaid raid;
			return _raids.TryGetValue(raidId, out raid) ? raid : null;
		}

		public void StoreRaid(StoredRaid raid)
		{
			_raids[raid.Raid.RaidId] = raid;
		}

		public EventItemContainer AddEvent(PlayerState state, EventRaidInfoContainer content)
		{
			var item = new EventItemContainer { Id = _nextEventId++, EventType = EventTypes.Raid, EventDate = DateTime.UtcNow, Content = content, OpResult = OperationResult.Ok };
			state.Events.Add(item);
			return item;
		}

		/// <summary>
		/// The player's city as another player sees it: its buildings (mines holding what they made), the damaged
		/// ones and the graves, on the default map.
		/// </summary>
		public CommonMapContainer GetCommonMap(PlayerState state)
		{
			GetInstanceRepository(state);

			return new CommonMapContainer
			{
				MapName = "PlayerCastle",
				SkyboxType = _design.Design.CommonProperties.CommonPropertEntryContainersList.Find(p => p.Id == "PLAYER_DEFAULT_MAP_SKYBOX_TYPE").PropValue,
				Size = new IntVector2 { X = CommonProperty("PLAYER_DEFAULT_MAP_SIZE_X"), Z = CommonProperty("PLAYER_DEFAULT_MAP_SIZE_Z") },
				BuiltBuildings = state.Finished.ToArray(),
				DevBuildings = GetProgress(state),
				DamagedBuildingsClientIds = state.DamagedBuildings.ToArray(),
				ChampionGraves = state.ChampionGraves.ToArray(),
				OpResult = OperationResult.Ok
			};
		}

		/// <summary>
		/// The player and its city as a raid or a visit gets it; the town hall holds the player's gold and mana.
		/// </summary>
		public PlayerRaidMapContainer GetRaidMap(PlayerState state)
		{
			GetPlayer(state);

			return new PlayerRaidMapContainer
			{
				PlayerId = state.Player.Id,
				PlayerLogin = state.Player.Login,
				PlayerRating = state.Player.Rating,
				PlayerLevel = state.Player.CurrentLevel,
				MapGold = Stored(state, ResourceTypes.Gold),
				MapMana = Stored(state, ResourceTypes.Mana),
				CommonMap = GetCommonMap(state),
				OpResult = OperationResult.Ok
			};
		}
	}

	public sealed partial class GamePeer
	{
		private void OnOpponentElection(NetConnection connection, Session session, OpElectTypes opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case OpElectTypes.GetRandomOppFromRange:
					var query = ContainerSerializer.Read<OpponentQueryContainer>(msg);
					Send(connection, session, OperationTypes.OpponentElection, (byte) opType, session.Player == null ? NotLoggedIn(new PlayerRaidMapContainer()) : FindOpponent(session.Player, query.ReplenishResources));
					return;

				case OpElectTypes.UnlockOpponent:
					if (session.Player != null)
					{
						Log("player {0} unlocks {1}", session.Player.Player.Id, session.Player.LockedOpponent == null ? "nobody" : session.Player.LockedOpponent.Player.Id.ToString());
						session.Player.LockedOpponent = null;
					}
					Send(connection, session, OperationTypes.OpponentElection, (byte) opType, new OpponentQueryContainer { OpResult = session.Player != null ? OperationResult.Ok : OperationResult.Error });
					return;

				case OpElectTypes.GetRevengeOpponent:
					var revenge = ContainerSerializer.Read<GetRevengeOpponentRequestContainer>(msg);
					Send(connection, session, OperationTypes.OpponentElection, (byte) opType, session.Player == null ? NotLoggedIn(new GetRevengeOpponentResponseContainer()) : GetRevengeOpponent(session.Player, revenge.RaidId));
					return;
			}

			Log("no answer for OpponentElection sub-op {0}", opType);
		}

		/// <summary>
		/// Whether the player is online: a connection of this server is logged in as it.
		/// </summary>
		private bool IsOnline(PlayerState state)
		{
			return _server.Connections.Any(c => c.Status == NetConnectionStatus.Connected && c.Tag is Session && ((Session) c.Tag).Player == state);
		}

		/// <summary>
		/// The lookup price (the town hall's OpponentLookupPrice in gold, or gems with replenish) is taken; then a
		/// random one of the MAX_OPPONENTS players nearest in rating within [rating - RANGE_FROM, rating + RANGE_TO]
		/// that is not shielded, online, being raided or locked is found and locked for this player.
		/// </summary>
		private PlayerRaidMapContainer FindOpponent(PlayerState state, bool replenish)
		{
			state.LockedOpponent = null;
			_players.GetPlayer(state);
			int price = _design.Design.Buildings.First(b => b.TowerBuildingType == TbTypes.TownHall && b.Level == state.Player.TowerHouseLevel).OpponentLookupPrice;

			if (!_players.DiscardResources(state, ResourceTypes.Gold, price, replenish))
				return Refused(state, new PlayerRaidMapContainer(), "not enough gold to look for an opponent: " + price);

			int rating = state.Player.Rating;
			int from = rating - _players.CommonProperty("OPPONENT_SELECT_RANGE_FROM");
			int to = rating + _players.CommonProperty("OPPONENT_SELECT_RANGE_TO");
			List<PlayerState> candidates = _players.All
				.Where(p => p != state && p.Player.Rating >= from && p.Player.Rating <= to)
				.Where(p => !_players.IsShielded(p) && !IsOnline(p) && !_players.IsBeingRaided(p) && !_players.IsLocked(p))
				.OrderBy(p => Math.Abs(p.Player.Rating - rating))
				.Take(_players.CommonProperty("OPPONENT_SELECT_MAX_OPPONENTS"))
				.ToList();

			Log("player {0} paid {1} gold to look for an opponent in {2}..{3}: {4} found; gold {5}", state.Player.Id, price, from, to, candidates.Count, _players.Stored(state, ResourceTypes.Gold));

			if (candidates.Count == 0)
				return new PlayerRaidMapContainer { OpResult = OperationResult.Error, DebugMessage = "No opponent found" };

			state.LockedOpponent = candidates[new Random().Next(candidates.Count)];
			Log("player {0} found opponent {1}", state.Player.Id, state.LockedOpponent.Player.Id);
			return _players.GetRaidMap(state.LockedOpponent);
		}

		/// <summary>
		/// The attacker of a raid on this player, unless shielded, online or being raided (or locked by another).
		/// </summary>
		private GetRevengeOpponentResponseContainer GetRevengeOpponent(PlayerState state, int raidId)
		{
			StoredRaid raid = _players.GetRaid(raidId);
			var reply = new GetRevengeOpponentResponseContainer { OpResult = OperationResult.Ok };

			if (raid == null || raid.Defender != state || raid.Revenged)
			{
				reply.Result = GetRevengeOpponentResponseResult.Unknown;
				reply.DebugMessage = "No revenge for raid " + raidId;
			}
			else if (_players.IsShielded(raid.Attacker))
			{
				reply.Result = GetRevengeOpponentResponseResult.PlayerUnderShield;
				reply.ShieldRemains = raid.Attacker.ShieldEnds - DateTime.UtcNow;
			}
			else if (IsOnline(raid.Attacker))
				reply.Result = GetRevengeOpponentResponseResult.PlayerIsOnline;
			else if (_players.IsBeingRaided(raid.Attacker) || _players.IsLocked(raid.Attacker))
				reply.Result = GetRevengeOpponentResponseResult.PlayerIsRaided;
			else
			{
				reply.Result = GetRevengeOpponentResponseResult.Success;
				reply.Map = _players.GetRaidMap(raid.Attacker);
				state.LockedOpponent = raid.Attacker;
			}

			Log("player {0} revenge for raid {1}: {2}", state.Player.Id, raidId, reply.Result);
			return reply;
		}

		/// <summary>
		/// Raid/Start on the opponent this player locked: that player is being raided until the raid completes.
		/// </summary>
		private void StartPvpRaid(PlayerState state, int opponentId)
		{
			if (state.LockedOpponent != null && state.LockedOpponent.Player.Id == opponentId)
				state.LockedOpponent.RaidedUntil = DateTime.UtcNow.AddSeconds(_players.CommonProperty("PLAYER_RAID_TIME"));
		}

		/// <summary>
		/// A PvP Complete: the loot (what the client reports, at most the defender's storages times its town
		/// hall's StorageRobberyLimits AmountMul, up to MaxResourceCount) is taken from the defender
		/// (DiscardResources); both ratings change by RatingMath; the damaged buildings and the graves stay in the
		/// defender's city; the raid is stored and each side gets an event (pushed to an online defender).
		/// Returns false when there is no such defender.
		/// </summary>
		private bool CompletePvpRaid(PlayerState state, TotalRaidContainer request, ref int gold, ref int mana)
		{
			PlayerState defender = _players.FindById(request.PlayerId);

			if (defender == null || defender == state)
			{
				Refused(state, request, "No such opponent " + request.PlayerId);
				return false;
			}

			var defenderInfo = new ReplayPlayerInfoContainer { Id = defender.Player.Id, Login = defender.Player.Login, Rating = defender.Player.Rating, Level = defender.Player.CurrentLevel, OpResult = OperationResult.Ok };
			var attackerInfo = new ReplayPlayerInfoContainer { Id = state.Player.Id, Login = state.Player.Login, Rating = state.Player.Rating, Level = state.Player.CurrentLevel, OpResult = OperationResult.Ok };
			CommonMapContainer map = request.CommonMap ?? _players.GetCommonMap(defender);

			_players.GetPlayer(defender);
			StorageRobberyLimitEntryContainer limit = Array.Find(_design.Design.StorageRobberyLimits, l => l.TownHallLevel == defender.Player.TowerHouseLevel);
			gold = Math.Min(gold, Robbable(defender, ResourceTypes.Gold, limit));
			mana = Math.Min(mana, Robbable(defender, ResourceTypes.Mana, limit));
			_players.DiscardResources(defender, ResourceTypes.Gold, gold, false);
			_players.DiscardResources(defender, ResourceTypes.Mana, mana, false);

			var factors = new RatingFactors { K1 = _players.CommonProperty("RATING_KOEF_K1"), K2 = _players.CommonProperty("RATING_KOEF_K2"), M1 = _players.CommonProperty("RATING_KOEF_M1") };
			int stars = Math.Min(3, Math.Max(0, request.StarsAmount));
			int diff = stars > 0
				? RatingMath.AttackingPlayerAchievedRating(state.Player.Rating, defender.Player.Rating, stars, factors)
				: RatingMath.AttackingPlayerLostRating(state.Player.Rating, defender.Player.Rating, factors);
			state.Player.Rating += diff;
			defender.Player.Rating -= diff;
			request.ObtainedRating = diff;

			foreach (int id in request.DamagedBuildingsClientIds ?? new List<int>())
			{
				if (!defender.DamagedBuildings.Contains(id))
					defender.DamagedBuildings.Add(id);
			}

			foreach (ChampionGraveContainer grave in request.ChampionGraves ?? new List<ChampionGraveContainer>())
			{
				defender.ChampionGraves.Add(new ChampionGraveLocationContainer
				{
					Id = defender.ChampionGraves.Select(g => g.Id).DefaultIfEmpty(0).Max() + 1,
					ChampionCatalogId = grave.ChampionsCatalogId,
					Position = grave.Position,
					Rotation = grave.Rotation,
					OpResult = OperationResult.Ok
				});
			}

			request.CommonMap = map;
			_players.StoreRaid(new StoredRaid { Raid = request, Attacker = state, Defender = defender, AttackerInfo = attackerInfo, DefenderInfo = defenderInfo });
			state.LockedOpponent = null;
			defender.RaidedUntil = DateTime.MinValue;

			_players.AddEvent(state, RaidEvent(request, attackerInfo, defenderInfo, state, defender, gold, mana, false));
			EventItemContainer defence = _players.AddEvent(defender, RaidEvent(request, attackerInfo, defenderInfo, state, defender, gold, mana, true));

			Log("player {0} raid {1} on player {2}: {3} stars, rating {4:+#;-#;0} (now {5} and {6}), {7} gold and {8} mana taken; defender has {9} gold, {10} mana",
				state.Player.Id, request.RaidId, defender.Player.Id, stars, diff, state.Player.Rating, defender.Player.Rating, gold, mana, _players.Stored(defender, ResourceTypes.Gold), _players.Stored(defender, ResourceTypes.Mana));

			foreach (NetConnection to in _server.Connections.Where(c => c.Status == NetConnectionStatus.Connected && c.Tag is Session && ((Session) c.Tag).Player == defender))
			{
				Send(to, (Session) to.Tag, OperationTypes.Events, (byte) EventOpTypes.NewEvent, defence);
				Log("player {0} told of raid {1}", defender.Player.Id, request.RaidId);
			}

			return true;
		}

		/// <summary>
		/// What a raid can take of a resource: the storages' (and the town hall's) amount times the limit's
		/// AmountMul, at most its MaxResourceCount.
		/// </summary>
		private int Robbable(PlayerState defender, ResourceTypes resourceType, StorageRobberyLimitEntryContainer limit)
		{
			int stored = _players.GatherStorageState(defender, resourceType).Sum(s => s.Quantity);
			return limit == null ? stored : Math.Min((int) (stored * limit.AmountMul), limit.MaxResourceCount);
		}

		private static EventRaidInfoContainer RaidEvent(TotalRaidContainer raid, ReplayPlayerInfoContainer attacker, ReplayPlayerInfoContainer defender, PlayerState attackerState, PlayerState defenderState, int gold, int mana, bool canRevenge)
		{
			return new EventRaidInfoContainer
			{
				RaidId = raid.RaidId,
				DamagedBuildingsClientIds = raid.DamagedBuildingsClientIds ?? new List<int>(),
				AttackerId = attacker.Id,
				DefenderId = defender.Id,
				AttackerNickname = attacker.Login,
				DefenderNickname = defender.Login,
				AttackerLevel = attacker.Level,
				DefenderLevel = defender.Level,
				AttackerRating = attackerState.Player.Rating,
				DefenderRating = defenderState.Player.Rating,
				AttackerRatingDiff = raid.ObtainedRating,
				DefenderRatingDiff = -raid.ObtainedRating,
				AttackerStars = raid.StarsAmount,
				UsedChampions = raid.UsedChampions ?? new int[0],
				SpentTime = raid.SpentTime,
				MinedGold = gold,
				MinedMana = mana,
				RaidDateTime = DateTime.UtcNow,
				AttackerEnergy = raid.AttackerEnergy,
				AttackerMaxEnergy = raid.AttackerMaxEnergy,
				AttackerTownHallLevel = raid.AttackerTownHallLevel,
				CanRevenge = canRevenge,
				OpResult = OperationResult.Ok
			};
		}

		/// <summary>
		/// The stored raid: the defender's city as it was raided, both players, the attacker's commands.
		/// </summary>
		private ReplayRaidMapContainer GetReplayData(PlayerState state, int raidId)
		{
			StoredRaid stored = _players.GetRaid(raidId);

			if (stored == null)
				return Refused(state, new ReplayRaidMapContainer { RaidId = raidId }, "No raid " + raidId);

			TotalRaidContainer raid = stored.Raid;
			Log("player {0} replays raid {1} ({2} command frames)", state.Player.Id, raidId, raid.Commands == null || raid.Commands.Items == null ? 0 : raid.Commands.Items.Length);

			return new ReplayRaidMapContainer
			{
				RaidId = raid.RaidId,
				Attacker = stored.AttackerInfo,
				Defender = stored.DefenderInfo,
				Resources = raid.Resources,
				Commands = raid.Commands,
				LootedBuildings = raid.LootedBuildings,
				AvailableGold = raid.AvailableGold,
				AvailableMana = raid.AvailableMana,
				TownHallGold = raid.TownHallGold,
				TownHallMana = raid.TownHallMana,
				RoadblockTiles = raid.RoadblockTiles,
				UsedChampions = raid.UsedChampions,
				AvailableChampions = raid.AvailableChampions,
				CommonMap = raid.CommonMap,
				OpResult = OperationResult.Ok
			};
		}

		/// <summary>
		/// The revenge on a raid is taken: the raid and the defender's event say so.
		/// </summary>
		private CommitRevengeResponseContainer CommitRevenge(PlayerState state, int raidId)
		{
			StoredRaid stored = _players.GetRaid(raidId);

			if (stored == null || stored.Defender != state)
				return Refused(state, new CommitRevengeResponseContainer(), "No revenge for raid " + raidId);

			stored.Revenged = true;

			foreach (EventItemContainer item in state.Events)
			{
				var content = item.Content as EventRaidInfoContainer;
				if (content != null && content.RaidId == raidId)
					content.Revenged = true;
			}

			Log("player {0} took revenge for raid {1}", state.Player.Id, raidId);
			return new CommitRevengeResponseContainer { OpResult = OperationResult.Ok };
		}
	}
}
