// Stand-in for the game server (not the real server): what the player buys with gems: resources and energy.
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Gems;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Gems;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;

namespace SollaRix.GameServer
{
	public sealed partial class GamePeer
	{
		/// <summary>
		/// Resources bought with gems: the part of the capacity asked for (all of the free room for a
		/// fill), priced by GemsResourcesMath, added to the storages. The Profile answer that the
		/// client asks next shows them.
		/// </summary>
		private void OnGems(NetConnection connection, Session session, GemsOpTypes opType, NetIncomingMessage msg)
		{
			if (opType != GemsOpTypes.PurchaseResources)
			{
				Log("no answer for Gems sub-op {0}", opType);
				return;
			}

			var request = ContainerSerializer.Read<GemsResourcePurchaseContainer>(msg);
			PlayerState state = session.Player;

			if (state == null)
			{
				Send(connection, session, OperationTypes.Gems, (byte) opType, NotLoggedIn(request));
				return;
			}

			IList<ResourceStorageState> storages = _players.GatherStorageState(state, request.ResourceType);
			int capacity = storages.Sum(s => s.Capacity);
			int amount = Math.Min((int) (capacity * request.ResourcePercent), capacity - storages.Sum(s => s.Quantity));
			int gems = amount > 0 ? (int) ((long) amount).ConvertResourcesToGems(_players.GemsResourcesPriceLevels) : 0;

			if (amount <= 0 || !_players.DiscardResources(state, ResourceTypes.Gems, gems, false))
			{
				request.OpResult = OperationResult.Error;
				request.DebugMessage = amount <= 0 ? "No room for " + request.ResourceType : "Not enough gems: " + gems + " needed";
			}
			else
			{
				_players.DispenseResources(state, request.ResourceType, amount);
				request.GemsAmount = gems;
				request.OpResult = OperationResult.Ok;
			}

			Log("player {0} bought {1} {2} for {3} gems: {4} {5}", state.Player.Id, amount, request.ResourceType, gems, request.OpResult, request.DebugMessage);
			Send(connection, session, OperationTypes.Gems, (byte) opType, request);
		}

		/// <summary>
		/// Energy filled to the town hall's MaxEnergy; the missing energy costs the gems of the time
		/// it would take at EnergyRestoreSpeed (per second).
		/// </summary>
		private void OnInstantEnergyRestore(NetConnection connection, Session session, RaidOpTypes opType, NetIncomingMessage msg)
		{
			var request = ContainerSerializer.Read<InstantEnergyRestoreContainer>(msg);
			PlayerState state = session.Player;

			if (state == null)
			{
				Send(connection, session, OperationTypes.Raid, (byte) opType, NotLoggedIn(request));
				return;
			}

			TbCatalogItemContainer townHall = _players.TownHall(state);
			float missing = townHall.MaxEnergy - _players.UpdateEnergy(state, DateTime.UtcNow);
			int gems = missing > 0 ? TimeSpan.FromSeconds(missing / townHall.EnergyRestoreSpeed).ConvertToGems(_players.GemsTimePriceLevels) : 0;

			if (missing <= 0 || !_players.DiscardResources(state, ResourceTypes.Gems, gems, false))
			{
				request.OpResult = OperationResult.Error;
				request.DebugMessage = missing <= 0 ? "Energy is full" : "Not enough gems: " + gems + " needed";
			}
			else
			{
				state.Player.Energy = townHall.MaxEnergy;
				state.Player.LastEnergyUpdateTime = DateTime.UtcNow;
				request.Energy = missing;
				request.Gems = gems;
				request.OpResult = OperationResult.Ok;
			}

			Log("player {0} restored {1} energy for {2} gems: {3} {4}", state.Player.Id, missing, gems, request.OpResult, request.DebugMessage);
			Send(connection, session, OperationTypes.Raid, (byte) opType, request);
		}
	}

	public sealed partial class Players
	{
		/// <summary>
		/// The town hall's catalog item at its level (one being upgraded at the level before), as the client's
		/// BuildingProcessScenario.GetTownHallCatalogItemContainer finds it.
		/// </summary>
		public TbCatalogItemContainer TownHall(PlayerState state)
		{
			int level = TownHallLevel(state);
			return Array.Find(_design.Design.Buildings, b => b.TowerBuildingType == TbTypes.TownHall && b.Level == level);
		}

		/// <summary>
		/// The energy brought up to that time as the client's PlayerEnergyRestoreActivity counts it: it comes
		/// back at EnergyRestoreSpeed a second up to MaxEnergy of the town hall standing at each time (an upgrade
		/// due by then from its end; Finish brings the energy up to date before a town hall changes).
		/// </summary>
		public float UpdateEnergy(PlayerState state, DateTime to)
		{
			TBDevContainer upgrade = state.Progress.Find(p => _design.GetCatalogItem(p.TowerBuildingId).TowerBuildingType == TbTypes.TownHall);
			TbCatalogItemContainer townHall = TownHall(state);

			if (upgrade != null && state.ProgressEnds[upgrade.ClientId] < to)
			{
				RestoreEnergy(state.Player, state.ProgressEnds[upgrade.ClientId], townHall);
				townHall = _design.GetCatalogItem(upgrade.TowerBuildingId);
			}

			RestoreEnergy(state.Player, to, townHall);
			return state.Player.Energy;
		}

		private static void RestoreEnergy(PlayerContainer player, DateTime to, TbCatalogItemContainer townHall)
		{
			if (to <= player.LastEnergyUpdateTime)
				return;

			// Energy above MaxEnergy is kept; none comes back until it is below.
			if (player.Energy < townHall.MaxEnergy)
				player.Energy = Math.Min(townHall.MaxEnergy, player.Energy + (float) (to - player.LastEnergyUpdateTime).TotalSeconds * townHall.EnergyRestoreSpeed);

			player.LastEnergyUpdateTime = to;
		}
	}
}
