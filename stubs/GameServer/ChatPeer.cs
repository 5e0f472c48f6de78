// Stand-in for the game server (not the real server): the chat connection ("TrapsChat"), one global room.
using System;
using System.Collections.Generic;
using Lidgren.Network;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;

namespace SollaRix.GameServer
{
	/// <summary>
	/// Messages are [op][container] both ways and never encrypted. A login names the device id the
	/// game login used; the player then enters the global room, and what anyone sends there goes to
	/// everyone in it with the sender's current name.
	/// </summary>
	public sealed class ChatPeer
	{
		public const string AppIdentifier = "TrapsChat";

		private const int GlobalRoomId = 1;

		private readonly ServerSettings _settings;
		private readonly Players _players;
		private readonly NetServer _server;

		// The logged-in connections, all in the global room.
		private readonly Dictionary<NetConnection, PlayerState> _room = new Dictionary<NetConnection, PlayerState>();

		public ChatPeer(ServerSettings settings, Players players)
		{
			_settings = settings;
			_players = players;

			var config = new NetPeerConfiguration(AppIdentifier) { Port = settings.ChatPort };
			_server = new NetServer(config);
		}

		public void Start()
		{
			_server.Start();
			Log("listening on 127.0.0.1:{0}", _server.Port);
		}

		public void Stop()
		{
			_server.Shutdown("Server stopped");
		}

		/// <summary>
		/// Handles everything that arrived; returns whether anything did.
		/// </summary>
		public bool Poll()
		{
			bool any = false;
			NetIncomingMessage msg;

			while ((msg = _server.ReadMessage()) != null)
			{
				any = true;

				try
				{
					Handle(msg);
				}
				catch (Exception e)
				{
					Log("failed on a message: {0}", e);
				}
			}

			return any;
		}

		private void Handle(NetIncomingMessage msg)
		{
			NetConnection connection = msg.SenderConnection;

			switch (msg.MessageType)
			{
				case NetIncomingMessageType.StatusChanged:
					var status = (NetConnectionStatus) msg.ReadByte();
					Log("{0} {1} ({2})", connection.RemoteEndPoint, status, msg.ReadString());

					if (status == NetConnectionStatus.Disconnected)
						Leave(connection);
					break;

				case NetIncomingMessageType.Data:
					OnRequest(connection, (NetworkChatOperations) msg.ReadByte(), msg);
					break;
			}
		}

		private void OnRequest(NetConnection connection, NetworkChatOperations op, NetIncomingMessage msg)
		{
			PlayerState player;
			_room.TryGetValue(connection, out player);

			switch (op)
			{
				case NetworkChatOperations.Login:
					OnLogin(connection, ContainerSerializer.Read<ChatLoginRequestContainer>(msg));
					return;

				case NetworkChatOperations.Logout:
					Leave(connection);
					return;

				case NetworkChatOperations.SendMessage:
					var message = ContainerSerializer.Read<ChatSendMessageContainer>(msg);

					if (player == null)
					{
						Send(connection, NetworkChatOperations.Error, new ChatErrorContainer { ErrorMessage = "Not logged in" });
						return;
					}

					Log("player {0} says in room {1}: {2}", player.Player.Id, message.RoomId, message.Message);

					var sent = new ChatNewMessageContainer
					{
						PlayerId = player.Player.Id,
						PlayerNickname = player.Player.Login,
						RoomId = GlobalRoomId,
						Message = message.Message,
						ChatMessageType = ChatMessageType.Normal,
						UtcTime = DateTime.UtcNow
					};

					foreach (NetConnection member in _room.Keys)
						Send(member, NetworkChatOperations.NewMessage, sent);
					return;

				case NetworkChatOperations.NameChanged:
					// Names are read from the player when a message goes out, so there is nothing to change here.
					if (player != null)
						Log("player {0} is now called '{1}'", player.Player.Id, player.Player.Login);
					return;
			}

			Log("no answer for {0}", op);
		}

		private void OnLogin(NetConnection connection, ChatLoginRequestContainer request)
		{
			PlayerState player = _players.Find(request.DeviceId);
			var reply = new ChatLoginResponseContainer { Result = ChatLoginResult.Success };

			if (!_settings.IsAccepted(request.ClientVersion))
				reply.Result = ChatLoginResult.ErrorIncorrectVersion;
			else if (player == null)
				reply.Result = ChatLoginResult.ErrorDeviceNotFound;
			else
				reply.PlayerId = player.Player.Id;

			Log("device '{0}' login: {1}", request.DeviceId, reply.Result);
			Send(connection, NetworkChatOperations.Login, reply);

			if (reply.Result != ChatLoginResult.Success)
				return;

			_room[connection] = player;

			var entered = new PlayerEnteredRoomContainer { RoomId = GlobalRoomId, ChatRoomType = ChatRoomTypes.Global, PlayerId = player.Player.Id };

			foreach (NetConnection member in _room.Keys)
				Send(member, NetworkChatOperations.PlayerEnteredRoom, entered);
		}

		private void Leave(NetConnection connection)
		{
			PlayerState player;

			if (!_room.TryGetValue(connection, out player))
				return;

			_room.Remove(connection);

			var left = new PlayerLeavedRoomContainer { RoomId = GlobalRoomId, PlayerId = player.Player.Id };

			foreach (NetConnection member in _room.Keys)
				Send(member, NetworkChatOperations.PlayerLeavedRoom, left);
		}

		private void Send(NetConnection connection, NetworkChatOperations op, IChatContainer container)
		{
			NetOutgoingMessage message = _server.CreateMessage();
			message.Write((byte) op);
			ContainerSerializer.Write(message, container, false);
			connection.SendMessage(message, NetDeliveryMethod.ReliableOrdered, 0);
		}

		private static void Log(string format, params object[] args)
		{
			Console.WriteLine("[chat] " + string.Format(format, args));
		}
	}
}
