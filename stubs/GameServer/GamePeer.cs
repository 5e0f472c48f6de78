// Stand-in for the game server (not the real server): the game connection ("Game"), answering the client's requests.
using System;
using System.Security.Cryptography;
using Lidgren.Network;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.Boost;
using SollaRix.Services.Enums.Chars;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Gems;
using SollaRix.Services.Enums.Inapps;
using SollaRix.Services.Enums.LeaderBoards;
using SollaRix.Services.Enums.Map;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.Repositories;
using SollaRix.Services.Enums.Shield;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Interfaces;

namespace SollaRix.GameServer
{
	/// <summary>
	/// A request is [op][sub-op][container], the encryption request [op] alone; a reply is the same
	/// with the reply's container ([op][container] for the encryption config). The encryption config
	/// (a key for the connection, unless UseEncryption is off) goes out plain on Channels.NoEncrypt;
	/// from then on requests come encrypted with that key and every reply goes out encrypted with it.
	/// </summary>
	public sealed partial class GamePeer
	{
		public const string AppIdentifier = "Game";

		private readonly ServerSettings _settings;
		private readonly DesignData _design;
		private readonly Players _players;
		private readonly NetServer _server;

		public GamePeer(ServerSettings settings, DesignData design, Players players)
		{
			_settings = settings;
			_design = design;
			_players = players;

			var config = new NetPeerConfiguration(AppIdentifier) { Port = settings.GamePort };
			_server = new NetServer(config);
		}

		/// <summary>
		/// What one connection has: its key and, once logged in, its player.
		/// </summary>
		private sealed class Session
		{
			public string Key;
			public PlayerState Player;
			public DateTime ProfileDue;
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
					Log("failed on a message from {0}: {1}", msg.SenderConnection.RemoteEndPoint, e);
				}
			}

			PushEndedBoosts();
			PushDueProfiles();
			CheckShields();
			return any;
		}

		private void Handle(NetIncomingMessage msg)
		{
			NetConnection connection = msg.SenderConnection;

			switch (msg.MessageType)
			{
				case NetIncomingMessageType.StatusChanged:
					var status = (NetConnectionStatus) msg.ReadByte();
					string reason = msg.ReadString();
					Log("{0} {1} ({2})", connection.RemoteEndPoint, status, reason);

					if (status == NetConnectionStatus.Connected)
						connection.Tag = new Session();
					break;

				case NetIncomingMessageType.Data:
					// Set when it became Connected, which comes first.
					var session = (Session) connection.Tag;

					// The client encrypts everything it sends once it has the key, whatever the channel.
					if (session.Key != null && !msg.Decrypt(new NetXtea(_server, session.Key)))
						Log("{0} sent a message not encrypted with its key; read as it came", connection.RemoteEndPoint);

					OnRequest(connection, session, msg);
					PushAchievements(connection, session);
					break;
			}
		}

		private void OnRequest(NetConnection connection, Session session, NetIncomingMessage msg)
		{
			var op = (OperationTypes) msg.ReadByte();

			switch (op)
			{
				case OperationTypes.GetEncryptionConfig:
					OnGetEncryptionConfig(connection, session);
					return;
				case OperationTypes.Identity:
					OnIdentity(connection, session, (IdentityOpType) msg.ReadByte(), msg);
					return;
				case OperationTypes.GetRepository:
					OnGetRepository(connection, session, (GetRepositoryOpTypes) msg.ReadByte());
					return;
				case OperationTypes.Map:
					OnMap(connection, session, (MapOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.BuildProcess:
					OnBuildProcess(connection, session, (TbDevelopOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.BoostProcess:
					OnBoostProcess(connection, session, (BoostOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.Champions:
					var charOp = (CharOpTypes) msg.ReadByte();
					if (!OnChampionGraves(connection, session, charOp, msg))
						OnChampions(connection, session, charOp, msg);
					return;
				case OperationTypes.Gems:
					OnGems(connection, session, (GemsOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.Raid:
					OnRaid(connection, session, (RaidOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.Shield:
					OnShield(connection, session, (ShieldOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.OpponentElection:
					OnOpponentElection(connection, session, (OpElectTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.LeaderBoards:
					OnLeaderBoards(connection, session, (LeaderBoardOpTypes) msg.ReadByte(), msg);
					return;
				case OperationTypes.Events:
					var eventOp = (EventOpTypes) msg.ReadByte();
					if (!OnInboxEvents(connection, session, eventOp, msg))
						OnEvents(connection, session, eventOp, msg);
					return;
				case OperationTypes.Inapp:
					OnInapp(connection, session, (InappOpType) msg.ReadByte(), msg);
					return;
			}

			byte subOp = msg.PositionInBytes < msg.LengthBytes ? msg.ReadByte() : (byte) 0;
			Log("no answer for {0} sub-op {1} ({2} bytes)", op, subOp, msg.LengthBytes);
		}

		#region Encryption

		private void OnGetEncryptionConfig(NetConnection connection, Session session)
		{
			var config = new EncryptionConfigContainer
			{
				UseEncryption = _settings.UseEncryption,
				EncryptSecretKey = _settings.UseEncryption ? Convert.ToHexString(RandomNumberGenerator.GetBytes(16)) : null,
				OpResult = OperationResult.Ok
			};

			NetOutgoingMessage reply = _server.CreateMessage();
			reply.Write((byte) OperationTypes.GetEncryptionConfig);
			ContainerSerializer.Write(reply, config, false);
			connection.SendMessage(reply, NetDeliveryMethod.ReliableOrdered, (int) Channels.NoEncrypt);

			// Set after the reply went out, so the reply itself is plain.
			session.Key = config.EncryptSecretKey;
			Log("{0} encryption {1}", connection.RemoteEndPoint, config.UseEncryption ? "on" : "off");
		}

		#endregion

		#region Identity

		private void OnIdentity(NetConnection connection, Session session, IdentityOpType opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case IdentityOpType.Login:
					OnLogin(connection, session, ContainerSerializer.Read<IdentityContainer>(msg));
					return;

				case IdentityOpType.Logout:
					var logout = ContainerSerializer.Read<IdentityContainer>(msg);
					Log("{0} logout of player {1}", connection.RemoteEndPoint, logout.Id);
					logout.Id = session.Player != null ? session.Player.Player.Id : logout.Id;
					logout.OpResult = session.Player != null ? OperationResult.Ok : OperationResult.Error;
					session.Player = null;
					Send(connection, session, OperationTypes.Identity, (byte) opType, logout);
					return;

				case IdentityOpType.Profile:
					ContainerSerializer.Read<IdentityContainer>(msg);

					if (session.Player == null)
					{
						Send(connection, session, OperationTypes.Identity, (byte) opType, NotLoggedIn(new PlayerContainer()));
						return;
					}

					Send(connection, session, OperationTypes.Identity, (byte) opType, _players.GetPlayer(session.Player));
					return;

				case IdentityOpType.UpdateProfile:
					var profile = ContainerSerializer.Read<UpdateProfileContainer>(msg);

					if (session.Player == null)
					{
						Send(connection, session, OperationTypes.Identity, (byte) opType, NotLoggedIn(profile));
						return;
					}

					PlayerContainer player = session.Player.Player;
					player.Login = string.IsNullOrEmpty(profile.Login) ? player.Login : profile.Login;
					player.ProfileState = profile.ProfileState;
					Log("player {0} profile: login '{1}', state {2}", player.Id, player.Login, player.ProfileState);

					Send(connection, session, OperationTypes.Identity, (byte) opType, new UpdateProfileContainer
					{
						Id = player.Id,
						Login = player.Login,
						ProfileState = player.ProfileState,
						OpResult = OperationResult.Ok
					});
					return;

				case IdentityOpType.SetPushToken:
					OnSetPushToken(connection, session, ContainerSerializer.Read<SetPushTokenContainer>(msg));
					return;

				case IdentityOpType.SetSocialNetworkId:
					OnSetSocialNetworkId(connection, session, ContainerSerializer.Read<SetSocialNetworkIdRequestContainer>(msg));
					return;

				case IdentityOpType.MigratePlayerBySocialNetworkId:
					OnMigratePlayerBySocialNetworkId(connection, session, ContainerSerializer.Read<MigratePlayerBySocialNetworkIdRequestContainer>(msg));
					return;

				case IdentityOpType.GetSocialNetworkFriendsInfo:
					OnGetSocialNetworkFriendsInfo(connection, session, ContainerSerializer.Read<GetSocialNetworkFriendsInfoRequestContainer>(msg));
					return;
			}

			Log("no answer for Identity sub-op {0}", opType);
		}

		/// <summary>
		/// A client version the settings don't accept gets IncorrectClientVersion with the client's
		/// address; a device id seen for the first time gets a new player.
		/// </summary>
		private void OnLogin(NetConnection connection, Session session, IdentityContainer request)
		{
			var reply = new IdentityContainer
			{
				DeviceId = request.DeviceId,
				Platform = request.Platform,
				ClientVersion = request.ClientVersion,
				OpResult = OperationResult.Ok
			};

			if (!string.IsNullOrEmpty(_settings.MaintenanceText))
			{
				reply.LoginResult = PlayerLoginResult.ServerMaintenance;
			}
			else if (!_settings.IsAccepted(request.ClientVersion))
			{
				reply.LoginResult = PlayerLoginResult.IncorrectClientVersion;
				reply.ClientUrl = _settings.ClientUrl;
			}
			else if (_players.Find(request.DeviceId) != null && _players.IsBeingRaided(_players.Find(request.DeviceId)))
			{
				// Another player is raiding this one: the client waits the raid out and logs in again.
				reply.LoginResult = PlayerLoginResult.PlayerUnderAttack;
				reply.RaidTimeRemains = _players.Find(request.DeviceId).RaidedUntil - DateTime.UtcNow;
			}
			else
			{
				bool created;
				session.Player = _players.FindOrCreate(request.DeviceId, out created);
				session.Player.Player.LastEntryDate = DateTime.UtcNow;

				reply.Id = session.Player.Player.Id;
				reply.Token = RandomNumberGenerator.GetInt32(int.MaxValue);
				reply.LoginResult = PlayerLoginResult.Success;

				Log("device '{0}' logged in as {1} player {2}", request.DeviceId, created ? "new" : "known", reply.Id);
			}

			if (reply.LoginResult != PlayerLoginResult.Success)
				Log("device '{0}' version '{1}' refused: {2}", request.DeviceId, request.ClientVersion, reply.LoginResult);

			Send(connection, session, OperationTypes.Identity, (byte) IdentityOpType.Login, reply);
		}

		#endregion

		#region Repositories

		/// <summary>
		/// The design repository goes out zipped, the instance repository as it is.
		/// </summary>
		private void OnGetRepository(NetConnection connection, Session session, GetRepositoryOpTypes opType)
		{
			switch (opType)
			{
				case GetRepositoryOpTypes.GetDesignRepository:
					_design.Design.OpResult = OperationResult.Ok;
					Send(connection, session, OperationTypes.GetRepository, (byte) opType, _design.Design, true);
					Log("{0} design repository sent", connection.RemoteEndPoint);
					return;

				case GetRepositoryOpTypes.GetInstanceRepository:
					if (session.Player == null)
					{
						Send(connection, session, OperationTypes.GetRepository, (byte) opType, NotLoggedIn(new InstanceDataRepositoryContainer()));
						return;
					}

					Send(connection, session, OperationTypes.GetRepository, (byte) opType, _players.GetInstanceRepository(session.Player));
					Log("{0} instance repository of player {1} sent", connection.RemoteEndPoint, session.Player.Player.Id);
					return;
			}

			Log("no answer for GetRepository sub-op {0}", opType);
		}

		#endregion

		private static T NotLoggedIn<T>(T container) where T : IContainer
		{
			container.OpResult = OperationResult.Error;
			container.DebugMessage = "Not logged in";
			return container;
		}

		/// <summary>
		/// [op][sub-op][container] on Channels.Main, encrypted once the connection has a key.
		/// </summary>
		private void Send(NetConnection connection, Session session, OperationTypes op, byte subOp, object container, bool zipped = false)
		{
			NetOutgoingMessage reply = _server.CreateMessage();
			reply.Write((byte) op);
			reply.Write(subOp);
			ContainerSerializer.Write(reply, container, zipped);

			if (session.Key != null)
				reply.Encrypt(new NetXtea(_server, session.Key));

			connection.SendMessage(reply, NetDeliveryMethod.ReliableOrdered, (int) Channels.Main);
		}

		private static void Log(string format, params object[] args)
		{
			Console.WriteLine("[game] " + string.Format(format, args));
		}
	}
}
