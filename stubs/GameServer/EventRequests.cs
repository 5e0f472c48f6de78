// Stand-in for the game server (not the real server): the inbox's events - Events/CheckAsViewed (the raid events
// a player has seen); the events themselves are made by raids (OpponentRequests.cs) and sent with the instance
// repository or pushed (Events/NewEvent).
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;

namespace SollaRix.GameServer
{
	public sealed partial class Players
	{
		public EventItemContainer[] GetEvents(PlayerState state)
		{
			return state.Events.ToArray();
		}
	}

	public sealed partial class GamePeer
	{
		/// <summary>
		/// Answers the inbox's sub-ops; returns false for the others.
		/// </summary>
		private bool OnInboxEvents(NetConnection connection, Session session, EventOpTypes opType, NetIncomingMessage msg)
		{
			if (opType != EventOpTypes.CheckAsViewed)
				return false;

			var request = ContainerSerializer.Read<CheckViewedEventsContainer>(msg);

			if (session.Player == null)
			{
				Send(connection, session, OperationTypes.Events, (byte) opType, NotLoggedIn(new EventItemContainer()));
				return true;
			}

			int[] ids = request.EventIds ?? new int[0];

			foreach (EventItemContainer item in session.Player.Events.Where(e => ids.Contains(e.Id)))
			{
				item.Viewed = true;
				Send(connection, session, OperationTypes.Events, (byte) opType, item);
			}

			Log("player {0} viewed events {1}", session.Player.Player.Id, string.Join(", ", ids));
			return true;
		}
	}
}
