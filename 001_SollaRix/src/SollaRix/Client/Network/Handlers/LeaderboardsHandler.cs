/*
 * Requests leaderboard data from the server and raises typed events with the replies.
 * GetPlayerView and GetPlayersTop send reliable ordered requests under the LeaderBoards operation.
 * OperationResponse reads the sub-operation byte and reads a PlayerRaidMapContainer or a
 * PlayersListContainer. It then logs that container's result and raises the matching event.
 */
using System;
using JetBrains.Annotations;
using Lidgren.Network;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.LeaderBoards;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.LeaderBoards;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class LeaderboardsHandler : INetworkHandler
	{
		[PublicAPI]
		public event Action<PlayerRaidMapContainer> GetPlayerViewResponse;

		[PublicAPI]
		public event Action<PlayersListContainer> GetPlayersTopResponse;

		OperationTypes INetworkHandler.OperationType { get { return OperationTypes.LeaderBoards; } }

		void INetworkHandler.OperationResponse(NetIncomingMessage inc)
		{
			// The try also covers ReadByte, so a message too short to hold the sub-operation byte
			// is logged here instead of thrown to the caller.
			try
			{
				var opType = (LeaderBoardOpTypes)inc.ReadByte();
				switch (opType)
				{
					case LeaderBoardOpTypes.GetPlayerView:
						var playerRaidMap = GetObject<PlayerRaidMapContainer>(inc);
						NetworkLog.LogOpResult(playerRaidMap, opType);
						GetPlayerViewResponse.SafeInvoke(playerRaidMap);
						break;
					case LeaderBoardOpTypes.GetPlayersTop:
						var playersList = GetObject<PlayersListContainer>(inc);
						NetworkLog.LogOpResult(playersList, opType);
						GetPlayersTopResponse.SafeInvoke(playersList);
						break;
					default:
						NetworkLog.Log("LeaderBoardOpTypes.{0} unhandled!", opType);
						break;
				}
			}
			catch (Exception e)
			{
				NetworkLog.Log(e);
			}
		}

		/// <summary>
		/// The player id is the only field set on the request; the reply is handled by the
		/// GetPlayerView case and raises GetPlayerViewResponse.
		/// </summary>
		public void GetPlayerView(int playerId)
		{
			// Leaderboard requests go on the Identity channel, not Main.
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.LeaderBoards, (byte)LeaderBoardOpTypes.GetPlayerView,
				new PlayerToViewRequestContainer { PlayerId = playerId }, Channels.Identity);
		}

		public void GetPlayersTop()
		{
			// This overload sends no container; only the operation and sub-operation bytes go out.
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.LeaderBoards, (byte)LeaderBoardOpTypes.GetPlayersTop, Channels.Identity);
		}

		/// <summary>
		/// Forwards to NetworkLogic.GetObject with no further work.
		/// </summary>
		private T GetObject<T>(NetIncomingMessage inc) where T : new()
		{
			return NetworkLogic.GetObject<T>(inc);
		}
	}
}
