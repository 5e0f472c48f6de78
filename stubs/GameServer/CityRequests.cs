// Stand-in for the game server (not the real server): the city's requests - BuildProcess (build and move, upgrade,
// cancel or remove, finish for gems, collect a mine), BoostProcess and the collection of champion graves - answered
// from the request, the player's state and the design data, with TbBoostFinished pushed when a boost ends.
using System;
using System.Collections.Generic;
using Lidgren.Network;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Boost;
using SollaRix.Services.Enums.Chars;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;
using SollaRix.Services.Interfaces;

namespace SollaRix.GameServer
{
	public sealed partial class GamePeer
	{
		/// <summary>
		/// The connections that asked for something of their city, told when a boost of theirs ends.
		/// </summary>
		private readonly Dictionary<Session, NetConnection> _cityConnections = new Dictionary<Session, NetConnection>();
		private DateTime _nextBoostCheck;

		#region BuildProcess

		/// <summary>
		/// Each request is answered under its sub-operation, Error with the reason when the player can't do it
		/// (the client then starts its session over); RepairAllBuildings gets no answer.
		/// </summary>
		private void OnBuildProcess(NetConnection connection, Session session, TbDevelopOpTypes opType, NetIncomingMessage msg)
		{
			PlayerState state = session.Player;
			if (state != null)
			{
				_cityConnections[session] = connection;
				_players.Update(state);
			}

			switch (opType)
			{
				case TbDevelopOpTypes.StartMultiBuild:
					var build = ContainerSerializer.Read<TbMultiDevProcessContainer>(msg);
					Reply(connection, session, OperationTypes.BuildProcess, opType, state == null ? NotLoggedIn(build) : StartMultiBuild(state, build));
					return;

				case TbDevelopOpTypes.Upgrade:
					var upgrade = ContainerSerializer.Read<TbMultiDevProcessContainer>(msg);
					TBDevProccesContainer building = upgrade.TbDevProccesContainers != null && upgrade.TbDevProccesContainers.Count > 0 ? upgrade.TbDevProccesContainers[0] : new TBDevProccesContainer();
					Reply(connection, session, OperationTypes.BuildProcess, opType, state == null ? NotLoggedIn(building) : Upgrade(state, building, upgrade.ReplenishMissingResources));
					return;

				case TbDevelopOpTypes.Cancel:
					var cancel = ContainerSerializer.Read<TBDevProccesContainer>(msg);
					Reply(connection, session, OperationTypes.BuildProcess, opType, state == null ? NotLoggedIn(cancel) : Cancel(state, cancel));
					return;

				case TbDevelopOpTypes.FinishBuild:
					var finish = ContainerSerializer.Read<TBDevProccesContainer>(msg);
					Reply(connection, session, OperationTypes.BuildProcess, opType, state == null ? NotLoggedIn(finish) : FinishBuild(state, finish));
					// A town hall finished brings the player new capacities (PushDueProfiles).
					if (finish.OpResult == OperationResult.Ok && _design.GetCatalogItem(finish.TowerBuildingCatalogId).TowerBuildingType == TbTypes.TownHall)
						session.ProfileDue = DateTime.UtcNow.AddSeconds(1);
					return;

				case TbDevelopOpTypes.Harvest:
					var harvest = ContainerSerializer.Read<TBDevContainer>(msg);
					Reply(connection, session, OperationTypes.BuildProcess, opType, state == null ? NotLoggedIn(harvest) : Harvest(state, harvest));
					return;

				case TbDevelopOpTypes.RepairAllBuildings:
					Log("player {0}: damaged buildings restored", state != null ? state.Player.Id : 0);
					return;
			}

			Log("no answer for BuildProcess sub-op {0}", opType);
		}

		/// <summary>
		/// New pieces (each under a client id no other piece holds, within the town-hall level's limit, a free
		/// builder for each that takes time) for their summed price, then the moves. A piece that takes no time is
		/// finished at once.
		/// </summary>
		private TbMultiDevProcessContainer StartMultiBuild(PlayerState state, TbMultiDevProcessContainer request)
		{
			var prices = new Dictionary<ResourceTypes, int>();
			var placed = new Dictionary<int, int>();
			var ids = new HashSet<int>();
			int builders = _players.FreeBuilders(state);
			List<TBDevProccesContainer> pieces = request.TbDevProccesContainers ?? new List<TBDevProccesContainer>();
			List<TBMoveContainer> moves = request.TBMoveContainers ?? new List<TBMoveContainer>();

			foreach (TBDevProccesContainer piece in pieces)
			{
				TbCatalogItemContainer item = _design.GetCatalogItem(piece.TowerBuildingCatalogId);
				if (item == null)
					return Refused(state, request, "no catalog entry " + piece.TowerBuildingCatalogId);
				if (state.GetFinished(piece.ClientId) != null || state.GetProgress(piece.ClientId) != null || !ids.Add(piece.ClientId))
					return Refused(state, request, "client id " + piece.ClientId + " is taken");

				int firstLevelId = _players.FirstLevelId(item.TowerBuildingId);
				int count;
				placed[firstLevelId] = (placed.TryGetValue(firstLevelId, out count) ? count : _players.Placed(state, item)) + 1;
				if (placed[firstLevelId] > _players.Allowed(state, item))
					return Refused(state, request, "the town hall allows " + _players.Allowed(state, item) + " " + item.Title);
				if (!Players.IsInstant(item) && item.BuildTime > TimeSpan.Zero && builders-- <= 0)
					return Refused(state, request, "no free builder");

				prices[item.BuildPriceResourceType] = (prices.TryGetValue(item.BuildPriceResourceType, out count) ? count : 0) + item.BuildPrice;
			}

			foreach (TBMoveContainer move in moves)
			{
				if (state.GetFinished(move.ClientId) == null && state.GetProgress(move.ClientId) == null)
					return Refused(state, request, "no building " + move.ClientId + " to move");
			}

			if (!_players.DiscardResources(state, prices, request.ReplenishMissingResources))
				return Refused(state, request, "not enough resources");

			DateTime now = DateTime.UtcNow;

			foreach (TBDevProccesContainer piece in pieces)
			{
				TbCatalogItemContainer item = _design.GetCatalogItem(piece.TowerBuildingCatalogId);
				var progress = new TBDevContainer
				{
					TowerBuildingId = item.TowerBuildingId,
					ClientId = piece.ClientId,
					TbOperation = TbOperations.Construction,
					Position = piece.Position,
					Rotation = piece.Rotation
				};

				state.Progress.Add(progress);
				state.ProgressEnds[piece.ClientId] = now + (Players.IsInstant(item) ? TimeSpan.Zero : item.BuildTime);
				Log("player {0}: {1} {2} placed at {3},{4}", state.Player.Id, item.Title, piece.ClientId, piece.Position.X, piece.Position.Z);

				if (Players.IsInstant(item) || item.BuildTime <= TimeSpan.Zero)
					_players.Finish(state, progress, now);
			}

			foreach (TBMoveContainer move in moves)
			{
				TbBuiltContainer finished = state.GetFinished(move.ClientId);
				TBDevContainer progress = state.GetProgress(move.ClientId);

				if (finished != null)
				{
					finished.Position = move.Position;
					finished.Rotation = move.Rotation;
				}
				else
				{
					progress.Position = move.Position;
					progress.Rotation = move.Rotation;
				}
			}

			Log("player {0}: {1} built, {2} moved; gold {3}, mana {4}, crystals {5}", state.Player.Id, pieces.Count, moves.Count, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana), state.Player.Crystals);
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// The next level (NextLevelId) up to the town-hall level's MaxUpgradeLevel, for its price and with a free
		/// builder; roads and traps change level at once, other buildings are in progress for its BuildTime.
		/// </summary>
		private TBDevProccesContainer Upgrade(PlayerState state, TBDevProccesContainer request, bool replenish)
		{
			TbBuiltContainer built = state.GetFinished(request.ClientId);
			if (built == null || built.TowerBuildingServerId != request.TowerBuildingCatalogId)
				return Refused(state, request, "no finished building " + request.ClientId + " at catalog id " + request.TowerBuildingCatalogId);

			TbCatalogItemContainer item = _design.GetCatalogItem(built.TowerBuildingServerId);
			TbCatalogItemContainer next = _design.GetCatalogItem(item.NextLevelId);
			if (next == null)
				return Refused(state, request, item.Title + " is at its top level");
			if (next.Level > _players.MaxUpgradeLevel(state, item))
				return Refused(state, request, "the town hall allows " + item.Title + " up to level " + _players.MaxUpgradeLevel(state, item));
			if (!Players.IsInstant(item) && _players.FreeBuilders(state) <= 0)
				return Refused(state, request, "no free builder");
			if (!_players.DiscardResources(state, next.BuildPriceResourceType, next.BuildPrice, replenish))
				return Refused(state, request, "not enough resources");

			state.Boosts.RemoveAll(b => b.ClientId == built.TowerBuildingClientId);

			if (Players.IsInstant(item))
			{
				built.TowerBuildingServerId = next.TowerBuildingId;
			}
			else
			{
				int amount = item.ResourceProductionRate > 0 ? _players.MineAmount(state, built, DateTime.UtcNow) : built.Amount;

				state.Finished.Remove(built);
				state.Progress.Add(new TBDevContainer
				{
					TowerBuildingId = next.TowerBuildingId,
					ClientId = built.TowerBuildingClientId,
					TbOperation = TbOperations.Upgrade,
					Amount = amount,
					Position = built.Position,
					Rotation = built.Rotation
				});
				state.ProgressEnds[built.TowerBuildingClientId] = DateTime.UtcNow + next.BuildTime;
			}

			Log("player {0}: {1} {2} upgrading to level {3}; gold {4}, mana {5}", state.Player.Id, item.Title, request.ClientId, next.Level, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana));
			request.TowerBuildingCatalogId = next.TowerBuildingId;
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// A construction is dropped, an upgrade goes back to the level before, each refunding half the price of
		/// the level being built, in that level's resource, as the client shows it. A
		/// finished piece is removed from the city (the edit mode's delete).
		/// </summary>
		private TBDevProccesContainer Cancel(PlayerState state, TBDevProccesContainer request)
		{
			TBDevContainer progress = state.GetProgress(request.ClientId);
			TbBuiltContainer built = state.GetFinished(request.ClientId);

			if (progress == null && built == null)
				return Refused(state, request, "no building " + request.ClientId);

			if (progress == null)
			{
				state.Finished.Remove(built);
				state.Boosts.RemoveAll(b => b.ClientId == request.ClientId);
				state.LastHarvest.Remove(request.ClientId);
				state.HarvestKept.Remove(request.ClientId);
				Log("player {0}: {1} {2} removed", state.Player.Id, _design.GetCatalogItem(built.TowerBuildingServerId).Title, request.ClientId);
				request.OpResult = OperationResult.Ok;
				return request;
			}

			TbCatalogItemContainer item = _design.GetCatalogItem(progress.TowerBuildingId);
			TbCatalogItemContainer previous = _players.PreviousLevel(item);

			state.Progress.Remove(progress);
			state.ProgressEnds.Remove(progress.ClientId);

			if (progress.TbOperation == TbOperations.Construction || previous == null)
			{
				_players.DispenseResources(state, item.BuildPriceResourceType, item.BuildPrice / 2);
			}
			else
			{
				state.Finished.Add(Players.Built(previous, progress));
				state.LastHarvest[progress.ClientId] = DateTime.UtcNow;
				state.HarvestKept[progress.ClientId] = previous.ResourceProductionRate > 0 ? progress.Amount : 0;
				_players.DispenseResources(state, item.BuildPriceResourceType, item.BuildPrice / 2);
			}

			Log("player {0}: {1} {2} cancelled; gold {3}, mana {4}", state.Player.Id, item.Title, request.ClientId, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana));
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// Finishes a building in progress at once for the gems its remaining time is worth
		/// (GemsMath.ConvertToGems with the design's GemsToTimePriceLevels).
		/// </summary>
		private TBDevProccesContainer FinishBuild(PlayerState state, TBDevProccesContainer request)
		{
			TBDevContainer progress = state.GetProgress(request.ClientId);
			if (progress == null || progress.TowerBuildingId != request.TowerBuildingCatalogId)
				return Refused(state, request, "no building " + request.ClientId + " in progress at catalog id " + request.TowerBuildingCatalogId);

			DateTime now = DateTime.UtcNow;
			TimeSpan remains = state.ProgressEnds[progress.ClientId] - now;
			int gems = remains > TimeSpan.Zero ? remains.ConvertToGems(_players.GemsTimePriceLevels) : 0;

			if (!_players.DiscardResources(state, ResourceTypes.Gems, gems, false))
				return Refused(state, request, "not enough gems (" + gems + ")");

			_players.Finish(state, progress, now);
			Log("player {0}: building {1} finished for {2} gems; crystals {3}", state.Player.Id, request.ClientId, gems, state.Player.Crystals);
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// What the mine made since it was last collected goes to the storages as far as they hold it; the mine
		/// keeps the rest and its time starts over.
		/// </summary>
		private TBDevContainer Harvest(PlayerState state, TBDevContainer request)
		{
			TbBuiltContainer mine = state.GetFinished(request.ClientId);
			TbCatalogItemContainer item = mine != null ? _design.GetCatalogItem(mine.TowerBuildingServerId) : null;
			if (item == null || item.ResourceProductionRate <= 0)
				return Refused(state, request, "no finished mine " + request.ClientId);

			DateTime now = DateTime.UtcNow;
			double stock = _players.MineStock(state, mine, now);
			int amount = (int) stock;
			int collected = _players.DispenseResources(state, item.ResourceType, amount);

			state.LastHarvest[mine.TowerBuildingClientId] = now;
			// The part of a unit being made stays in the mine, as the client's count carries it over a collect.
			state.HarvestKept[mine.TowerBuildingClientId] = stock - collected;
			state.Boosts.RemoveAll(b => b.ClientId == mine.TowerBuildingClientId && b.End <= now && b.FinishSent);

			Log("player {0}: {1} {2} collected {3} {4}; gold {5}, mana {6}", state.Player.Id, item.Title, request.ClientId, collected, item.ResourceType, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana));
			request.TowerBuildingId = item.TowerBuildingId;
			request.Amount = amount - collected;
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// The Profile of a player whose town hall was finished for gems (PlayerIdentityScenario takes it as the
		/// player, with the new capacities), a second later: after the requests the client sent on with the finish
		/// (the upgrade that waited for the builder), whose changes it holds already.
		/// </summary>
		private void PushDueProfiles()
		{
			foreach (KeyValuePair<Session, NetConnection> city in _cityConnections)
			{
				if (city.Key.ProfileDue == default(DateTime) || city.Key.ProfileDue > DateTime.UtcNow || city.Key.Player == null)
					continue;

				city.Key.ProfileDue = default(DateTime);
				Send(city.Value, city.Key, OperationTypes.Identity, (byte) IdentityOpType.Profile, _players.GetPlayer(city.Key.Player));
				Log("player {0}: profile sent; gold capacity {1}, mana capacity {2}", city.Key.Player.Player.Id, city.Key.Player.Player.TowerHouseGoldCapacity, city.Key.Player.Player.TowerHouseManaCapacity);
			}
		}

		#endregion

		#region BoostProcess

		private void OnBoostProcess(NetConnection connection, Session session, BoostOpTypes opType, NetIncomingMessage msg)
		{
			PlayerState state = session.Player;
			if (state != null)
				_cityConnections[session] = connection;

			switch (opType)
			{
				case BoostOpTypes.TbBoost:
					var boost = ContainerSerializer.Read<TbBoostChangeContainer>(msg);
					Reply(connection, session, OperationTypes.BoostProcess, opType, state == null ? NotLoggedIn(boost) : Boost(state, boost));
					return;

				case BoostOpTypes.TbCheckBoost:
					var check = ContainerSerializer.Read<TbBoostChangeContainer>(msg);
					check.OpResult = state != null && state.GetBoost(check.TbClientId, DateTime.UtcNow) != null ? OperationResult.Ok : OperationResult.Warning;
					Reply(connection, session, OperationTypes.BoostProcess, opType, check);
					return;

				case BoostOpTypes.GetBoostInfo:
					var info = new TbBoostInfoContainer();
					if (state == null)
						NotLoggedIn(info);
					else
					{
						info.TbBoostInfoItems = new List<TbBoostInfoItemContainer>(_players.GetBoosts(state));
						info.OpResult = OperationResult.Ok;
					}
					Reply(connection, session, OperationTypes.BoostProcess, opType, info);
					return;
			}

			Log("no answer for BoostProcess sub-op {0}", opType);
		}

		/// <summary>
		/// A finished building the design gives a boost (BoostPrice, BoostTime), not boosted already, for its
		/// price in gems.
		/// </summary>
		private TbBoostChangeContainer Boost(PlayerState state, TbBoostChangeContainer request)
		{
			DateTime now = DateTime.UtcNow;
			TbBuiltContainer built = state.GetFinished(request.TbClientId);
			TbCatalogItemContainer item = built != null ? _design.GetCatalogItem(built.TowerBuildingServerId) : null;

			if (item == null || item.TowerBuildingId != request.TbCatalogId || item.BoostPrice <= 0 || item.BoostTime <= TimeSpan.Zero)
				return Refused(state, request, "building " + request.TbClientId + " can't be boosted");
			if (state.GetBoost(request.TbClientId, now) != null)
				return Refused(state, request, "building " + request.TbClientId + " is boosted already");
			if (!_players.DiscardResources(state, ResourceTypes.Gems, item.BoostPrice, false))
				return Refused(state, request, "not enough gems");

			state.Boosts.Add(new BuildingBoost { ClientId = request.TbClientId, CatalogId = item.TowerBuildingId, Start = now, End = now + item.BoostTime });
			Log("player {0}: {1} {2} boosted for {3} gems until {4:HH:mm:ss}; crystals {5}", state.Player.Id, item.Title, request.TbClientId, item.BoostPrice, now + item.BoostTime, state.Player.Crystals);
			request.OpResult = OperationResult.Ok;
			return request;
		}

		/// <summary>
		/// Pushes TbBoostFinished for each boost that ended, to the connection its player last used; once a second.
		/// </summary>
		private void PushEndedBoosts()
		{
			DateTime now = DateTime.UtcNow;
			if (now < _nextBoostCheck)
				return;
			_nextBoostCheck = now.AddSeconds(1);

			foreach (KeyValuePair<Session, NetConnection> city in new List<KeyValuePair<Session, NetConnection>>(_cityConnections))
			{
				if (city.Value.Status != NetConnectionStatus.Connected || city.Key.Player == null)
				{
					_cityConnections.Remove(city.Key);
					continue;
				}

				foreach (BuildingBoost boost in city.Key.Player.Boosts)
				{
					if (boost.End > now || boost.FinishSent)
						continue;

					boost.FinishSent = true;
					Send(city.Value, city.Key, OperationTypes.BoostProcess, (byte) BoostOpTypes.TbBoostFinished, new TbBoostChangeContainer
					{
						TbCatalogId = boost.CatalogId,
						TbClientId = boost.ClientId,
						OpResult = OperationResult.Ok
					});
					Log("player {0}: boost of {1} ended", city.Key.Player.Player.Id, boost.ClientId);
				}
			}
		}

		#endregion

		#region Champion graves

		/// <summary>
		/// Champions/HarvestChampionGraves: each grave's loot (the champion's GraveLoot) goes to the storages and
		/// the grave is gone. Returns false for the other Champions sub-operations.
		/// </summary>
		private bool OnChampionGraves(NetConnection connection, Session session, CharOpTypes opType, NetIncomingMessage msg)
		{
			if (opType != CharOpTypes.HarvestChampionGraves)
				return false;

			var request = ContainerSerializer.Read<ChampionGravesHarvestContainer>(msg);
			PlayerState state = session.Player;

			if (state == null)
			{
				Reply(connection, session, OperationTypes.Champions, opType, NotLoggedIn(request));
				return true;
			}

			foreach (int id in request.CollectGravesIds ?? new int[0])
			{
				ChampionGraveLocationContainer grave = state.ChampionGraves.Find(g => g.Id == id);
				if (grave == null)
				{
					Reply(connection, session, OperationTypes.Champions, opType, Refused(state, request, "no grave " + id));
					return true;
				}

				ChampionsCatalogEntryContainer champion = Array.Find(_design.Design.Champions, c => c.Id == grave.ChampionCatalogId);
				state.ChampionGraves.Remove(grave);
				_players.DispenseResources(state, ResourceTypes.Gold, champion.GraveLoot.Gold);
				_players.DispenseResources(state, ResourceTypes.Mana, champion.GraveLoot.Mana);
				_players.DispenseResources(state, ResourceTypes.Gems, champion.GraveLoot.Gems);
				Log("player {0}: grave {1} collected; gold {2}, mana {3}", state.Player.Id, id, _players.Stored(state, ResourceTypes.Gold), _players.Stored(state, ResourceTypes.Mana));
			}

			request.OpResult = OperationResult.Ok;
			Reply(connection, session, OperationTypes.Champions, opType, request);
			return true;
		}

		#endregion

		private static T Refused<T>(PlayerState state, T container, string reason) where T : IContainer
		{
			Log("player {0} refused: {1}", state.Player.Id, reason);
			container.OpResult = OperationResult.Error;
			container.DebugMessage = reason;
			return container;
		}

		private void Reply<TOp>(NetConnection connection, Session session, OperationTypes op, TOp subOp, object container) where TOp : struct, IConvertible
		{
			Send(connection, session, op, subOp.ToByte(null), container);
		}
	}
}
