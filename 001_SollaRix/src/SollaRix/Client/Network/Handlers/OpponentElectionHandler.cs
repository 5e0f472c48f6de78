/*
 * Asks the server for opponents and raises typed events with the replies. Each request method
 * sends a reliable ordered message on the Identity channel, under the OpponentElection operation
 * with an OpElectTypes byte. OperationResponse reads that byte outside its try block, then reads
 * the reply and dispatches it inside the block. So only failures after the byte reach
 * HandlerException together with the op type.
 */
using System;
using JetBrains.Annotations;
using Lidgren.Network;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.OpponentElection;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.OpponentsElection;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
	/// <summary>
	/// Matchmaking replies; all requests go on the Identity channel.
	/// </summary>
	public sealed class OpponentElectionHandler : INetworkHandler
	{
		[PublicAPI]
		public event Action<PlayerRaidMapContainer> GetRandomOpponentResponse;

		[PublicAPI]
		public event Action<PlayerRaidMapContainer> GetRandomOpponentFromRatingRangeResponse;

		public event Action<GetRevengeOpponentResponseContainer> GetRevengeOpponentResponse;

		OperationTypes INetworkHandler.OperationType { get { return OperationTypes.OpponentElection; } }

		void INetworkHandler.OperationResponse(NetIncomingMessage inc)
		{
			// Read before the try so that the catch can report opType; a failure reading it goes
			// up to the caller.
			var opType = (OpElectTypes)inc.ReadByte();
			try
			{
				switch (opType)
				{
					case OpElectTypes.GetRandomOpp:
						// cont is declared here and reused by the next case, because switch cases
						// share one scope.
						var cont = NetworkLogic.GetObject<PlayerRaidMapContainer>(inc);
						NetworkLog.ValidateOpResult(cont, opType);
						GetRandomOpponentResponse.SafeInvoke(cont);
						break;
					case OpElectTypes.GetRandomOppFromRange:
						cont = NetworkLogic.GetObject<PlayerRaidMapContainer>(inc);
						NetworkLog.ValidateOpResult(cont, opType);
						GetRandomOpponentFromRatingRangeResponse.SafeInvoke(cont);
						break;
					// An UnlockOpponent reply reads no body and raises no event; it is only
					// logged.
					case OpElectTypes.UnlockOpponent:
						Debug.Log("Sent: Unlock previous opponent");
						break;
					case OpElectTypes.GetRevengeOpponent:
						// Revenge replies go through LogOpResult, while the two random-opponent
						// cases use ValidateOpResult.
						var opp = NetworkLogic.GetObject<GetRevengeOpponentResponseContainer>(inc);
						NetworkLog.LogOpResult(opp, opType);
						GetRevengeOpponentResponse.SafeInvoke(opp);
						break;
					default:
						Debug.LogError(string.Format("OpElectTypes.{0}: {1}", opType, "Unhandled operation"));
						break;
				}
			}
			catch (Exception e)
			{
				NetworkLog.HandlerException(opType, e);
			}
		}

		/// <summary>
		/// With the default argument, ReplenishResources is sent as false; the reply raises
		/// GetRandomOpponentResponse.
		/// </summary>
		public void GetRandomOpponent(bool replenishMissingResources = false)
		{
			var container = new OpponentQueryContainer { ReplenishResources = replenishMissingResources };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.OpponentElection, (byte)OpElectTypes.GetRandomOpp, container, Channels.Identity);
		}

		/// <summary>
		/// Sends the same request container as GetRandomOpponent, but under GetRandomOppFromRange;
		/// the reply raises GetRandomOpponentFromRatingRangeResponse.
		/// </summary>
		public void GetRandomOpponentFromRatingRange(bool replenishMissingResources = false)
		{
			var container = new OpponentQueryContainer { ReplenishResources = replenishMissingResources };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.OpponentElection, (byte)OpElectTypes.GetRandomOppFromRange, container, Channels.Identity);
		}

		public void UnlockOpponent()
		{
			// Sends only the two operation bytes, with no container.
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.OpponentElection, (byte)OpElectTypes.UnlockOpponent, Channels.Identity);
		}

		/// <summary>
		/// raidId is the only field set on the request; the reply raises
		/// GetRevengeOpponentResponse.
		/// </summary>
		public void GetRevengeOpponent(int raidId)
		{
			var container = new GetRevengeOpponentRequestContainer { RaidId = raidId };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.OpponentElection, (byte)OpElectTypes.GetRevengeOpponent, container, Channels.Identity);
		}
	}
}
