/*
 * Static facade that owns the single NetworkTransport, the handler set and the network scenarios,
 * and exposes them to the rest of the client. The static constructor builds the NetworkLogic
 * instance with one handler per feature, a Handlers list of those same objects, and a fixed
 * Scenarios list. Through IGameLogicActivity, Start builds and starts the transport and then the
 * scenarios, Update pumps the transport, and Stop tears this down and clears the proxy. Each data
 * message is routed by its operation byte to every handler whose OperationType matches, and the
 * static send and read helpers pass straight through to the transport.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Network;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Handlers;
using SollaRix.Client.Network.Proxy;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Interfaces.References;
using UnityEngine;

namespace SollaRix.Client.Network
{
	public class NetworkLogic : IGameLogicActivity
	{
		public event Action<NetConnectionStatus, string> ConnectionStatusChanged;

		/// <summary>
		/// Static and assigned only in Start, so Connect, the send and read helpers and the timeout
		/// and status properties need Start to have run first.
		/// </summary>
		private static NetworkTransport _networkTransport;
		private static readonly NetworkLogic _instance;
		private static readonly NetworkProxy _proxy;

		/// <summary>
		/// Holds the same handler objects as the properties below, in the order used when
		/// dispatching.
		/// </summary>
		private static readonly List<INetworkHandler> Handlers;
		/// <summary>
		/// Started in list order by Start; Stop goes through them in the same order.
		/// </summary>
		private static readonly List<INetworkScenario> Scenarios;

		public static NetworkLogic Instance
		{
			get { return _instance; }
		}

		public static NetworkProxy Proxy
		{
			get { return _proxy; }
		}

		public float ConnectionTimeout
		{
			get { return _networkTransport.ConnectionTimeout; }
			set { _networkTransport.ConnectionTimeout = value; }
		}

		public NetConnectionStatus ConnectionStatus
		{
			get { return _networkTransport.ConnectionStatus; }
		}

		public ChatHandler Chat { get; private set; }

		public IdentityHandler Identity { get; private set; }

		public MapHandler Map { get; private set; }

		public OpponentElectionHandler OpponentElection { get; private set; }

		public ReferenceCatalogHandler ReferenceCatalog { get; private set; }

		public BulidingsDevelopProcessHandler Buildings { get; private set; }

		public SequencesHandler Sequences { get; private set; }

		public ChampionsHandler Champions { get; private set; }

		public RaidHandler Raid { get; private set; }

		public BoostProcessHandler BoostProcess { get; private set; }

		public ReferencesHandler References { get; private set; }

		public ResourcesHandler Resources { get; private set; }

		public ShieldHandler Shield { get; private set; }

		public EventsHandler Events { get; private set; }

		public InappHandler Inapp { get; private set; }

		public EncryptionHandler Encryption { get; private set; }

		public LeaderboardsHandler Leaderboards { get; private set; }

		public GetRepositoryHandler Repositories { get; private set; }

		internal static void Connect(string host, int port)
		{
			// The identity handler gets the application platform and version before the transport
			// is asked to connect.
			Instance.Identity.Platform = ClientApplication.Platform;
			Instance.Identity.Version = ClientApplication.Version;

			Debug.Log(string.Format("Connecting to {0}:{1} with platform {2} and Version <{3}>", host, port, Instance.Identity.Platform, Instance.Identity.Version));

			_networkTransport.Connect(host, port);
		}

		internal static void SetEncryptionToken(string token)
		{
			_networkTransport.SetEncryptionToken(token);
		}

		internal static void SendToServer(NetDeliveryMethod method, byte operation, byte control)
		{
			_networkTransport.SendToServer(method, operation, control);
		}

		internal static void SendToServer(NetDeliveryMethod method, byte operation, byte control, IContainer container, Channels channel)
		{
			_networkTransport.SendToServer(method, operation, control, container, channel);
		}

		internal static void SendToServer(NetDeliveryMethod method, byte operation, byte control, Channels channel)
		{
			_networkTransport.SendToServer(method, operation, control, channel);
		}

		internal static void SendToServer(OperationTypes operationType, NetDeliveryMethod method, Channels channel)
		{
			_networkTransport.SendToServer(operationType, method, channel);
		}

		/// <summary>
		/// Without a channel argument the message goes out on channel 0, as the transport's own
		/// forms without a channel do.
		/// </summary>
		internal static void SendToServer(NetDeliveryMethod method, byte operation, byte control, IContainer container)
		{
			_networkTransport.SendToServer(method, operation, control, container, default(Channels));
		}

		internal static void SendToServer(OperationTypes operationType, NetDeliveryMethod method)
		{
			_networkTransport.SendToServer(operationType, method, default(Channels));
		}

		/// <summary>
		/// Reads from wherever earlier reads left the message's position, normally just past the
		/// operation byte.
		/// </summary>
		internal static T GetObject<T>(NetIncomingMessage inc) where T : new()
		{
			return _networkTransport.GetObject<T>(inc);
		}

		internal static T GetObjectZipped<T>(NetIncomingMessage inc) where T : new()
		{
			return _networkTransport.GetObjectZipped<T>(inc);
		}

		private void NetworkTransportOnConnectionStatusChanged(NetConnectionStatus netConnectionStatus, string reason)
		{
			ConnectionStatusChanged.SafeInvoke(netConnectionStatus, reason);
		}
		
		private void NetworkTransportOnOperationResponse(byte operation, NetIncomingMessage inc)
		{
			// A value that matches no handler's OperationType is dropped without any log.
			var op = (OperationTypes) operation;

			// Every matching handler is called, not only the first. They all share one message
			// object, so a later handler starts reading where an earlier one stopped.
			for (int i = 0, n = Handlers.Count; i < n; i++)
			{
				var networkHandler = Handlers[i];

				if (networkHandler != null && networkHandler.OperationType == op)
				{
					networkHandler.OperationResponse(inc);
				}
			}
		}

		void IGameLogicActivity.Start()
		{
			var networkSettings = SingletonResourcesAsset<GameConst>.Instance.NetworkSettings;

			// The peer configuration comes from the shared game constants with the application
			// identifier "Game", which Lidgren requires the server to share.
			NetPeerConfiguration config = networkSettings.GetNetPeerConfiguration("Game");

			_networkTransport = new NetworkTransport(config);
			_networkTransport.ConnectionStatusChanged += NetworkTransportOnConnectionStatusChanged;
			_networkTransport.OperationResponse += NetworkTransportOnOperationResponse;
			_networkTransport.Start();

			for (int i = 0, n = Scenarios.Count; i < n; i++)
			{
				var networkScenario = Scenarios[i];
				networkScenario.Start();
			}
		}

		void IGameLogicActivity.Stop()
		{
			// Unsubscribing comes first, so status and data messages read after this point,
			// including those caused by the disconnect below, are not forwarded to listeners or
			// handlers.
			_networkTransport.ConnectionStatusChanged -= NetworkTransportOnConnectionStatusChanged;
			_networkTransport.OperationResponse -= NetworkTransportOnOperationResponse;

			foreach (var networkScenario in Scenarios)
			{
				networkScenario.Stop();
			}

			_networkTransport.Stop();

			// Pending proxy entries are dropped so a new session starts with an empty proxy.
			_proxy.ClearEntries();
		}

		/// <summary>
		/// Nothing to release here; Stop does all the teardown.
		/// </summary>
		void IGameLogicActivity.Destroy()
		{
		}

		void IGameLogicActivity.Update()
		{
			_networkTransport.Update();
		}

		/// <summary>
		/// Runs once before the type is first used, so Instance, Proxy, Handlers and Scenarios
		/// exist before any Start call. Each handler is created once and referenced both by a
		/// property and by Handlers, so the properties and the dispatch loop reach the same
		/// objects.
		/// </summary>
		static NetworkLogic()
		{
			_proxy = new NetworkProxy();

			_instance = new NetworkLogic
			{
				Chat = new ChatHandler(),
				Identity = new IdentityHandler(),
				Map = new MapHandler(),
				OpponentElection = new OpponentElectionHandler(),
				ReferenceCatalog = new ReferenceCatalogHandler(),
				Buildings = new BulidingsDevelopProcessHandler(),
				Sequences = new SequencesHandler(),
				Champions = new ChampionsHandler(),
				Raid = new RaidHandler(),
				BoostProcess = new BoostProcessHandler(),
				References = new ReferencesHandler(),
				Resources = new ResourcesHandler(),
				Shield = new ShieldHandler(),
				Events = new EventsHandler(),
				Inapp = new InappHandler(),
				Encryption = new EncryptionHandler(),
				Leaderboards = new LeaderboardsHandler(),
				Repositories = new GetRepositoryHandler()
			};

			Handlers = new List<INetworkHandler>()
			{
				_instance.Chat,
				_instance.Identity,
				_instance.Map,
				_instance.OpponentElection,
				_instance.ReferenceCatalog,
				_instance.Buildings,
				_instance.Sequences,
				_instance.Champions,
				_instance.Raid,
				_instance.BoostProcess,
				_instance.References,
				_instance.Resources,
				_instance.Shield,
				_instance.Events,
				_instance.Inapp,
				_instance.Encryption,
				_instance.Leaderboards,
				_instance.Repositories
			};

			Scenarios = new List<INetworkScenario>
			{
				ConnectionScenario.Instance,
				ReferenceDataScenario.Instance,
				BuildingProcessScenario.Instance,
				InboxEventsScenario.Instance,
				PveMapsScenario.Instance,
				BoostProcessScenario.Instance,
				PlayerIdentityScenario.Instance,
				LoadRepositoriesScenario.Instance
			};
		}
	}
}
