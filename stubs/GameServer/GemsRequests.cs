// Stand-in for the game server (not the real server): what the player buys with gems: resources and energy.
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Containers.Gems;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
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

			TbCatalogItemContainer townHall = TownHall(state);
			float missing = townHall.MaxEnergy - CurrentEnergy(state);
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

		private TbCatalogItemContainer TownHall(PlayerState state)
		{
			return state.Finished.Select(b => _design.GetCatalogItem(b.TowerBuildingServerId)).First(i => i.TowerBuildingType == TbTypes.TownHall);
		}

		/// <summary>
		/// The energy brought up to date: it comes back at the town hall's EnergyRestoreSpeed a
		/// second, up to its MaxEnergy.
		/// </summary>
		private float CurrentEnergy(PlayerState state)
		{
			TbCatalogItemContainer townHall = TownHall(state);
			DateTime now = DateTime.UtcNow;
			float restored = (float) (now - state.Player.LastEnergyUpdateTime).TotalSeconds * townHall.EnergyRestoreSpeed;

			state.Player.Energy = Math.Min(townHall.MaxEnergy, state.Player.Energy + restored);
			state.Player.LastEnergyUpdateTime = now;
			return state.Player.Energy;
		}
	}
}
