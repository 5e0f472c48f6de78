// Stand-in for the game server (not the real server): social network accounts bound to players, a device moved to
// the player its account plays, and the push token kept on the player.
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;

namespace SollaRix.GameServer
{
	/// <summary>
	/// The social network accounts bound to the player (one a network) and its device's push token.
	/// </summary>
	public sealed partial class PlayerState
	{
		public readonly Dictionary<SocialNetworks, string> SocialNetworkIds = new Dictionary<SocialNetworks, string>();

		public string PushToken;
	}

	public sealed partial class Players
	{
		public PlayerSocialNetworkContainer[] GetSocialNetworks(PlayerState state)
		{
			return state.SocialNetworkIds
				.Select(n => new PlayerSocialNetworkContainer { SocialNetwork = n.Key, SocialNetworkId = n.Value, OpResult = OperationResult.Ok })
				.ToArray();
		}

		/// <summary>
		/// The player an account of that network is bound to, if any.
		/// </summary>
		public PlayerState FindBySocialNetworkId(SocialNetworks network, string socialNetworkId)
		{
			string id;
			return _byDevice.Values.Distinct().FirstOrDefault(p => p.SocialNetworkIds.TryGetValue(network, out id) && id == socialNetworkId);
		}

		/// <summary>
		/// From now on the device logs in as that player.
		/// </summary>
		public void MoveDevice(string deviceId, PlayerState player)
		{
			_byDevice[deviceId ?? string.Empty] = player;
		}
	}

	public sealed partial class GamePeer
	{
		/// <summary>
		/// An account bound to no player is bound to this one (Success), as is one bound to this player already; one
		/// bound to another player answers AlreadyExist with that player's id and name, unless IsForceBind moves it
		/// here.
		/// </summary>
		private void OnSetSocialNetworkId(NetConnection connection, Session session, SetSocialNetworkIdRequestContainer request)
		{
			var reply = new SetSocialNetworkIdResponseContainer { SocialNetwork = request.SocialNetwork, OpResult = OperationResult.Ok };

			if (session.Player == null || string.IsNullOrEmpty(request.SocialNetworkId))
			{
				reply.Result = SocialNetworkIdResponseType.UnknownError;
				reply.OpResult = OperationResult.Error;
				reply.DebugMessage = session.Player == null ? "Not logged in" : "No social network id";
				Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.SetSocialNetworkId, reply);
				return;
			}

			PlayerState owner = _players.FindBySocialNetworkId(request.SocialNetwork, request.SocialNetworkId);
			PlayerContainer player = session.Player.Player;

			if (owner != null && owner != session.Player && !request.IsForceBind)
			{
				reply.Result = SocialNetworkIdResponseType.AlreadyExist;
				reply.PlayerId = owner.Player.Id;
				reply.PlayerName = owner.Player.Login;
			}
			else
			{
				if (owner != null)
					owner.SocialNetworkIds.Remove(request.SocialNetwork);

				session.Player.SocialNetworkIds[request.SocialNetwork] = request.SocialNetworkId;
				reply.Result = SocialNetworkIdResponseType.Success;
				reply.PlayerId = player.Id;
				reply.PlayerName = player.Login;
			}

			Log("player {0} binds {1} account '{2}': {3}{4}", player.Id, request.SocialNetwork, request.SocialNetworkId, reply.Result,
				owner != null && owner != session.Player ? " (bound to player " + owner.Player.Id + ")" : string.Empty);
			Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.SetSocialNetworkId, reply);
		}

		/// <summary>
		/// The device moves to ToPlayerId when that player is the one the account is bound to.
		/// </summary>
		private void OnMigratePlayerBySocialNetworkId(NetConnection connection, Session session, MigratePlayerBySocialNetworkIdRequestContainer request)
		{
			var reply = new MigratePlayerBySocialNetworkIdResponseContainer { SocialNetwork = request.SocialNetwork, OpResult = OperationResult.Ok };
			PlayerState target = _players.FindById(request.ToPlayerId);
			string id;

			if (session.Player == null)
				reply = NotLoggedIn(reply);
			else if (target == null)
				reply.Result = MigratePlayerResponseType.ErrorPlayerNotFound;
			else if (!target.SocialNetworkIds.TryGetValue(request.SocialNetwork, out id) || id != request.SocialNetworkId)
				reply.Result = MigratePlayerResponseType.ErrorNotYourPlayer;
			else
			{
				_players.MoveDevice(session.Player.DeviceId, target);
				reply.Result = MigratePlayerResponseType.Success;
			}

			if (session.Player != null)
			{
				Log("device '{0}' of player {1} migrates to player {2} by {3} account '{4}': {5}", session.Player.DeviceId, session.Player.Player.Id,
					request.ToPlayerId, request.SocialNetwork, request.SocialNetworkId, reply.Result);
			}

			Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.MigratePlayerBySocialNetworkId, reply);
		}

		/// <summary>
		/// The players the given accounts of that network are bound to (the friends and the asking user, whose id the
		/// client adds), each with its name and rating; an account bound to no player is left out.
		/// </summary>
		private void OnGetSocialNetworkFriendsInfo(NetConnection connection, Session session, GetSocialNetworkFriendsInfoRequestContainer request)
		{
			var reply = new GetSocialNetworkFriendsInfoResponseContainer { SocialNetwork = request.SocialNetwork, OpResult = OperationResult.Ok };

			if (session.Player == null)
			{
				Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.GetSocialNetworkFriendsInfo, NotLoggedIn(reply));
				return;
			}

			reply.Friends = (request.SocialNetworkIds ?? new List<string>()).Distinct()
				.Select(id => new { Id = id, Player = _players.FindBySocialNetworkId(request.SocialNetwork, id) })
				.Where(f => f.Player != null)
				.Select(f => new FriendInfoContainer { Id = f.Player.Player.Id, Name = f.Player.Player.Login, FriendId = f.Id, Rating = f.Player.Player.Rating, OpResult = OperationResult.Ok })
				.ToList();

			Log("player {0} asks for {1} friends: {2}", session.Player.Player.Id, request.SocialNetwork,
				string.Join(", ", reply.Friends.Select(f => f.FriendId + " = player " + f.Id + " " + f.Name + " " + f.Rating)));
			Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.GetSocialNetworkFriendsInfo, reply);
		}

		/// <summary>
		/// The player keeps the token its device sent last.
		/// </summary>
		private void OnSetPushToken(NetConnection connection, Session session, SetPushTokenContainer token)
		{
			token.OpResult = session.Player != null ? OperationResult.Ok : OperationResult.Error;

			if (session.Player != null)
			{
				session.Player.PushToken = token.PushToken;
				Log("player {0} keeps push token '{1}'", session.Player.Player.Id, token.PushToken);
			}

			Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.SetPushToken, token);
		}
	}
}
