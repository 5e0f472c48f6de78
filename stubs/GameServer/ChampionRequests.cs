// Stand-in for the game server (not the real server): champions trained in taverns and upgraded in magic forges.
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Chars;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;

namespace SollaRix.GameServer
{
	/// <summary>
	/// A player's champions: one record a tavern (the champion trained there) and one a magic forge
	/// (the level it upgrades to, kept once done). PreparationStart is when the time began.
	/// </summary>
	public sealed partial class PlayerState
	{
		public readonly List<PlayerChampionContainer> Champions = new List<PlayerChampionContainer>();
	}

	public sealed partial class Players
	{
		/// <summary>
		/// The champion records with their times brought up to date, and a finished forge upgrade
		/// given to the tavern that holds the level below it.
		/// </summary>
		public PlayerChampionContainer[] GetChampions(PlayerState state)
		{
			DateTime now = DateTime.UtcNow;

			foreach (PlayerChampionContainer champion in state.Champions)
			{
				TimeSpan time = ChampionTime(champion);
				TimeSpan elapsed = now - champion.PreparationStart;
				champion.PreparationTimeElapsed = elapsed < time ? elapsed : time;
				champion.PreparationTimeRemains = time - champion.PreparationTimeElapsed;
				champion.PreparationFinished = champion.PreparationTimeRemains <= TimeSpan.Zero;
				champion.OpResult = OperationResult.Ok;

				if (!champion.PreparationFinished || !IsBuilding(champion.TowerBuildingId, TbTypes.Forge))
					continue;

				foreach (PlayerChampionContainer trained in state.Champions)
				{
					ChampionsCatalogEntryContainer entry = GetChampion(trained.CatalogId);

					if (!IsBuilding(trained.TowerBuildingId, TbTypes.Tavern) || entry == null || entry.NextId != champion.CatalogId)
						continue;

					// The champion keeps the time it had left, as the client's tavern does.
					trained.CatalogId = champion.CatalogId;
					trained.PreparationStart -= GetChampion(champion.CatalogId).PreparationTime - entry.PreparationTime;
				}
			}

			return state.Champions.ToArray();
		}

		/// <summary>
		/// What each idle tavern and forge offers, as the client's ChampionsAvailabilityManager
		/// works it out: a tavern one champion a type no other tavern holds (the best level a
		/// forge has made), a forge each upgrade it hasn't made.
		/// </summary>
		public PlayerChampionBuildingContainer[] GetChampionsForBuildings(PlayerState state)
		{
			var offers = new List<PlayerChampionBuildingContainer>();
			GetChampions(state);

			foreach (TbBuiltContainer built in state.Finished)
			{
				int client = built.TowerBuildingClientId;
				int catalog = built.TowerBuildingServerId;

				if (state.Champions.Any(c => c.PreparationTavern == client && c.PreparationTimeRemains > TimeSpan.Zero)
					|| (IsBuilding(catalog, TbTypes.Tavern) && state.Champions.Any(c => c.PreparationTavern == client)))
					continue;

				IEnumerable<TowerBuildingCharItemContainer> items = _design.Design.ChampionToBuildingItems.Where(i => i.TowerBuilingId == catalog);

				if (IsBuilding(catalog, TbTypes.Tavern))
				{
					var held = new HashSet<string>(state.Champions.Where(c => IsBuilding(c.TowerBuildingId, TbTypes.Tavern)).Select(c => GetChampion(c.CatalogId).Type));

					foreach (string type in items.Select(i => GetChampion(i.CharId).Type).Where(t => !held.Contains(t)).Distinct())
					{
						ChampionsCatalogEntryContainer best = state.Champions
							.Where(c => IsBuilding(c.TowerBuildingId, TbTypes.Forge) && c.PreparationTimeRemains <= TimeSpan.Zero)
							.Select(c => GetChampion(c.CatalogId)).Where(e => e.Type == type).OrderByDescending(e => e.Level).FirstOrDefault()
							?? _design.Design.Champions.FirstOrDefault(e => e.Type == type && e.Level == 1);

						if (best != null)
							offers.Add(new PlayerChampionBuildingContainer { CharId = best.Id, PlayerTbClientId = client, PlayerTbId = catalog, TbCatalogId = catalog, OpResult = OperationResult.Ok });
					}
				}
				else if (IsBuilding(catalog, TbTypes.Forge))
				{
					foreach (TowerBuildingCharItemContainer item in items.Where(i => !state.Champions.Any(c => c.CatalogId == i.CharId && IsBuilding(c.TowerBuildingId, TbTypes.Forge))))
						offers.Add(new PlayerChampionBuildingContainer { CharId = item.CharId, PlayerTbClientId = client, PlayerTbId = catalog, TbCatalogId = catalog, OpResult = OperationResult.Ok });
				}
			}

			return offers.ToArray();
		}

		public ChampionsCatalogEntryContainer GetChampion(int id)
		{
			return Array.Find(_design.Design.Champions, c => c.Id == id);
		}

		public bool IsBuilding(int catalogId, TbTypes type)
		{
			TbCatalogItemContainer item = _design.GetCatalogItem(catalogId);
			return item != null && item.TowerBuildingType == type;
		}

		/// <summary>
		/// A tavern trains for the champion's PreparationTime, a forge upgrades for its UpgradeTime.
		/// </summary>
		public TimeSpan ChampionTime(PlayerChampionContainer champion)
		{
			ChampionsCatalogEntryContainer entry = GetChampion(champion.CatalogId);
			return IsBuilding(champion.TowerBuildingId, TbTypes.Forge) ? entry.UpgradeTime : entry.PreparationTime;
		}
	}

	public sealed partial class GamePeer
	{
		private void OnChampions(NetConnection connection, Session session, CharOpTypes opType, NetIncomingMessage msg)
		{
			var request = ContainerSerializer.Read<PlayerChampionContainer>(msg);
			PlayerChampionContainer reply;

			if (session.Player == null)
			{
				Send(connection, session, OperationTypes.Champions, (byte) opType, NotLoggedIn(request));
				return;
			}

			switch (opType)
			{
				case CharOpTypes.PreparationStart:
				case CharOpTypes.UpgradeStart:
					reply = StartChampion(session.Player, request, opType == CharOpTypes.UpgradeStart);
					break;
				case CharOpTypes.PreparationFinish:
					reply = FinishChampion(session.Player, request);
					break;
				case CharOpTypes.PreparationCancel:
					reply = CancelChampion(session.Player, request);
					break;
				case CharOpTypes.ReleaseChampion:
					reply = ReleaseChampion(session.Player, request);
					break;
				default:
					Log("no answer for Champions sub-op {0}", opType);
					return;
			}

			Log("player {0} champions {1} of {2} in building {3}: {4} {5}", session.Player.Player.Id, opType, request.CatalogId,
				request.PreparationTavern, reply.OpResult, reply.DebugMessage);
			Send(connection, session, OperationTypes.Champions, (byte) opType, reply);
		}

		/// <summary>
		/// A tavern takes the champion's PreparationPrice in gems, a forge its UpgradePrice in mana
		/// (the missing part paid in gems when asked); InstantlyReady also pays the time in gems.
		/// </summary>
		private PlayerChampionContainer StartChampion(PlayerState state, PlayerChampionContainer request, bool upgrade)
		{
			TbBuiltContainer building = state.Finished.Find(b => b.TowerBuildingClientId == request.PreparationTavern);
			ChampionsCatalogEntryContainer entry = _players.GetChampion(request.CatalogId);
			TbTypes type = upgrade ? TbTypes.Forge : TbTypes.Tavern;

			if (building == null || entry == null || !_players.IsBuilding(building.TowerBuildingServerId, type))
				return Refused(state, request, "No such " + type + " or champion");

			PlayerChampionContainer[] champions = _players.GetChampions(state);

			if (!_players.GetChampionsForBuildings(state).Any(o => o.PlayerTbClientId == building.TowerBuildingClientId && o.CharId == entry.Id))
				return Refused(state, request, "The " + type + " doesn't offer champion " + entry.Id);

			TimeSpan time = upgrade ? entry.UpgradeTime : entry.PreparationTime;
			var prices = new Dictionary<ResourceTypes, int>
			{
				{ ResourceTypes.Gems, (upgrade ? 0 : (int) Math.Round(entry.PreparationPrice)) + (request.InstantlyReady ? time.ConvertToGems(_players.GemsTimePriceLevels) : 0) },
				{ ResourceTypes.Mana, upgrade ? (int) entry.UpgradePrice : 0 }
			};

			if (!_players.DiscardResources(state, prices, request.TopUpMissingResources))
				return Refused(state, request, "Not enough " + (upgrade ? "mana or gems" : "gems") + ": " + prices[ResourceTypes.Gems] + " gems, " + prices[ResourceTypes.Mana] + " mana needed");

			state.Champions.RemoveAll(c => c.PreparationTavern == building.TowerBuildingClientId);
			state.Champions.Add(new PlayerChampionContainer
			{
				Id = champions.Length == 0 ? 1 : champions.Max(c => c.Id) + 1,
				CatalogId = entry.Id,
				PreparationTavern = building.TowerBuildingClientId,
				PlayerTowerBuildingId = building.TowerBuildingClientId,
				TowerBuildingId = building.TowerBuildingServerId,
				TransactionId = request.TransactionId,
				PreparationStart = request.InstantlyReady ? DateTime.UtcNow - time : DateTime.UtcNow
			});

			return Answer(state, request);
		}

		/// <summary>
		/// The time left, in gems by GemsMath and the design's price levels.
		/// </summary>
		private PlayerChampionContainer FinishChampion(PlayerState state, PlayerChampionContainer request)
		{
			PlayerChampionContainer champion = FindChampion(state, request);

			if (champion == null)
				return Refused(state, request, "No such champion in training");

			TimeSpan remains = champion.PreparationStart + _players.ChampionTime(champion) - DateTime.UtcNow;
			int gems = remains > TimeSpan.Zero ? remains.ConvertToGems(_players.GemsTimePriceLevels) : 0;

			if (!_players.DiscardResources(state, ResourceTypes.Gems, gems, false))
				return Refused(state, request, "Not enough gems: " + gems + " needed");

			champion.PreparationStart = DateTime.UtcNow - _players.ChampionTime(champion);
			Log("player {0} finished champion {1} at once for {2} gems ({3} left)", state.Player.Id, champion.CatalogId, gems, remains);

			return Answer(state, request);
		}

		/// <summary>
		/// Half the price back, as the client shows it: a training's in gems, a forge upgrade's in gold.
		/// </summary>
		private PlayerChampionContainer CancelChampion(PlayerState state, PlayerChampionContainer request)
		{
			PlayerChampionContainer champion = state.Champions.Find(c => c.TransactionId == request.TransactionId);

			_players.GetChampions(state);

			if (champion == null || champion.PreparationFinished)
				return Refused(state, request, "Nothing to cancel");

			state.Champions.Remove(champion);

			ChampionsCatalogEntryContainer entry = _players.GetChampion(champion.CatalogId);

			if (_players.IsBuilding(champion.TowerBuildingId, TbTypes.Forge))
				_players.DispenseResources(state, ResourceTypes.Gold, (int) (entry.UpgradePrice / 2.0f));
			else
				_players.DispenseResources(state, ResourceTypes.Gems, (int) Math.Round(entry.PreparationPrice / 2f));

			return Answer(state, request);
		}

		/// <summary>
		/// The tavern's champion leaves (sent home, or dead in a raid).
		/// </summary>
		private PlayerChampionContainer ReleaseChampion(PlayerState state, PlayerChampionContainer request)
		{
			PlayerChampionContainer champion = state.Champions.Find(c => c.PreparationTavern == request.PreparationTavern && c.CatalogId == request.CatalogId);

			if (champion == null)
				return Refused(state, request, "No such champion");

			state.Champions.Remove(champion);
			return Answer(state, request);
		}

		private static PlayerChampionContainer FindChampion(PlayerState state, PlayerChampionContainer request)
		{
			return state.Champions.Find(c => c.TransactionId == request.TransactionId && c.TransactionId != Guid.Empty)
				?? state.Champions.Find(c => c.PreparationTavern == request.PreparationTavern && c.CatalogId == request.CatalogId);
		}

		/// <summary>
		/// The request's identity (what the client's proxy compares) with the result. A refused
		/// request gets Error, on which the client reloads the player.
		/// </summary>
		private PlayerChampionContainer Answer(PlayerState state, PlayerChampionContainer request)
		{
			_players.GetChampions(state);
			request.OpResult = OperationResult.Ok;
			return request;
		}
	}
}
