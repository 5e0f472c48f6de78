// Stand-in for the game server (not the real server): the leaderboards - LeaderBoards/GetPlayersTop (the top
// players by rating) and LeaderBoards/GetPlayerView (a player's city and profile, for a visit).
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Containers.LeaderBoards;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.LeaderBoards;
using SollaRix.Services.Enums.Network;

namespace SollaRix.GameServer
{
	public sealed partial class GamePeer
	{
		private void OnLeaderBoards(NetConnection connection, Session session, LeaderBoardOpTypes opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case LeaderBoardOpTypes.GetPlayersTop:
					Send(connection, session, OperationTypes.LeaderBoards, (byte) opType, session.Player == null ? NotLoggedIn(new PlayersListContainer()) : GetPlayersTop());
					return;

				case LeaderBoardOpTypes.GetPlayerView:
					var request = ContainerSerializer.Read<PlayerToViewRequestContainer>(msg);
					PlayerState viewed = _players.FindById(request.PlayerId);

					if (session.Player == null)
						Send(connection, session, OperationTypes.LeaderBoards, (byte) opType, NotLoggedIn(new PlayerRaidMapContainer()));
					else if (viewed == null)
						Send(connection, session, OperationTypes.LeaderBoards, (byte) opType, Refused(session.Player, new PlayerRaidMapContainer(), "No player " + request.PlayerId));
					else
					{
						Log("player {0} visits player {1}", session.Player.Player.Id, viewed.Player.Id);
						Send(connection, session, OperationTypes.LeaderBoards, (byte) opType, _players.GetRaidMap(viewed));
					}
					return;
			}

			Log("no answer for LeaderBoards sub-op {0}", opType);
		}

		/// <summary>
		/// The first LEADERBOARD_GLOBAL_ITEMS_AMOUNT players by rating, ranked from 1.
		/// </summary>
		private PlayersListContainer GetPlayersTop()
		{
			var top = _players.All.OrderByDescending(p => p.Player.Rating).ThenBy(p => p.Player.Id)
				.Take(_players.CommonProperty("LEADERBOARD_GLOBAL_ITEMS_AMOUNT"))
				.Select((p, i) => new PlayerItemContainer { Id = p.Player.Id, Rank = i + 1, Level = p.Player.CurrentLevel, Nickname = p.Player.Login, Rating = p.Player.Rating, OpResult = OperationResult.Ok })
				.ToList();

			Log("players top: {0}", string.Join(", ", top.Select(p => p.Rank + ". " + p.Nickname + " " + p.Rating)));
			return new PlayersListContainer { PlayerItemContainers = top, OpResult = OperationResult.Ok };
		}
	}
}
