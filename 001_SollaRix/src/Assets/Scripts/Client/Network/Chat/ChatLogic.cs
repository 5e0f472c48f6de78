/*
 * Runs the client's chat connection: builds one Lidgren transport from the game's network
 * settings, wraps each chat operation code in a handler, and routes each incoming operation byte
 * to the handler with the matching code. Request handlers share the transport to send, and
 * response handlers expose ResponseReceived events. Start hooks the transport's events and starts
 * it, Connect opens the link, Update pumps it, and Stop logs out if still connected before
 * detaching and stopping the transport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.Network.Chat.Handlers;
using Lidgren.Network;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;
using UnityEngine;

namespace Assets.Scripts.Client.Network.Chat
{
	public class ChatLogic : IGameLogicActivity
	{
		/// <summary>
		/// Lazily created by Instance and cleared by Destroy, so the next access after Destroy
		/// builds a new instance with a fresh transport.
		/// </summary>
		private static ChatLogic _instance;

		private readonly NetworkTransport _networkTransport;
		private readonly List<IChatHandler> _handlers;

		public ChatNetworkHandler<ChatLoginRequestContainer, ChatLoginResponseContainer> Login;
		public ChatNetworkRequestHandler<ChatLogoutRequestContainer> Logout;
		public ChatNetworkResponseHandler<PlayerEnteredRoomContainer> PlayerEnteredRoom;
		public ChatNetworkResponseHandler<PlayerLeavedRoomContainer> PlayerLeavedRoom;
		public ChatNetworkRequestHandler<ChatSendMessageContainer> SendMessage;
		public ChatNetworkResponseHandler<ChatNewMessageContainer> NewMessage;
		public ChatNetworkRequestHandler<ChatEmptyContainer> UpdateProfile;
		public ChatNetworkResponseHandler<ChatErrorContainer> Error;

		public ChatLogic()
		{
			var chatNetworkSettings = SingletonResourcesAsset<GameConst>.Instance.NetworkSettings;
			// The app identifier has to match the chat server's, since Lidgren rejects connections
			// between peers with different identifiers.
			var netPeerConfiguration = chatNetworkSettings.GetNetPeerConfiguration("TrapsChat");

			_networkTransport = new NetworkTransport(netPeerConfiguration);

			Login = new ChatNetworkHandler<ChatLoginRequestContainer, ChatLoginResponseContainer>(_networkTransport, new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.Login,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			Logout = new ChatNetworkRequestHandler<ChatLogoutRequestContainer>(_networkTransport, new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.Logout,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			PlayerEnteredRoom = new ChatNetworkResponseHandler<PlayerEnteredRoomContainer>(new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.PlayerEnteredRoom,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			PlayerLeavedRoom = new ChatNetworkResponseHandler<PlayerLeavedRoomContainer>(new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.PlayerLeavedRoom,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			SendMessage = new ChatNetworkRequestHandler<ChatSendMessageContainer>(_networkTransport, new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.SendMessage,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			NewMessage = new ChatNetworkResponseHandler<ChatNewMessageContainer>(new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.NewMessage,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			// Profile updates go out under the NameChanged code with an empty body; a message
			// arriving with that code reaches this request-only handler and is logged as an error.
			UpdateProfile = new ChatNetworkRequestHandler<ChatEmptyContainer>(_networkTransport, new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.NameChanged,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			Error = new ChatNetworkResponseHandler<ChatErrorContainer>(new ChatNetworkHandlerSettings
			{
				ChatOperation = NetworkChatOperations.Error,
				NetDeliveryMethod = NetDeliveryMethod.ReliableOrdered
			});

			// Lookup uses FirstOrDefault, so only the first handler with a given code receives
			// responses; each code here appears once.
			_handlers = new List<IChatHandler>
			{
				Login,
				Logout,
				PlayerEnteredRoom,
				PlayerLeavedRoom,
				SendMessage,
				NewMessage,
				UpdateProfile,
				Error
			};
		}

		#region IGameLogicActivity

		public event Action<NetConnectionStatus, string> ConnectionStatusChanged;

		void IGameLogicActivity.Start()
		{
			_networkTransport.ConnectionStatusChanged += NetworkTransportOnConnectionStatusChanged;
			_networkTransport.OperationResponse += NetworkTransportOnOperationResponse;
			_networkTransport.Start();
		}

		void IGameLogicActivity.Update()
		{
			// Any exception from the transport's update is logged and swallowed, so it does not
			// escape to the caller and the next Update runs normally.
			try
			{
				_networkTransport.Update();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		void IGameLogicActivity.Stop()
		{
			// Logout is sent only while connected, and before the events are detached and the
			// transport stopped, because it needs the running transport to go out.
			if (_networkTransport.ConnectionStatus == NetConnectionStatus.Connected)
			{
				Logout.Send(new ChatLogoutRequestContainer());
			}

			_networkTransport.ConnectionStatusChanged -= NetworkTransportOnConnectionStatusChanged;
			_networkTransport.OperationResponse -= NetworkTransportOnOperationResponse;
			_networkTransport.Stop();
		}

		void IGameLogicActivity.Destroy()
		{
			// Only drops the singleton reference; it does not stop the transport or detach its
			// events.
			_instance = null;
		}

		#endregion

		#region static

		public static ChatLogic Instance
		{
			get
			{
				if (_instance == null) _instance = new ChatLogic();
				return _instance;
			}
		}

		#endregion

		#region public 

		public void Connect(string host, int port)
		{
			_networkTransport.Connect(host, port);
		}

		#endregion


		private void NetworkTransportOnConnectionStatusChanged(NetConnectionStatus netConnectionStatus, string reason)
		{
			Debug.Log("Connection status for chat changed to: " + netConnectionStatus);
			ConnectionStatusChanged.SafeInvoke(netConnectionStatus, reason);

			switch (netConnectionStatus)
			{
				case NetConnectionStatus.InitiatedConnect:
					break;

				case NetConnectionStatus.Connected:
					break;

				case NetConnectionStatus.Disconnected:
					Debug.Log("Disconnection reason: " + reason);
					break;

				case NetConnectionStatus.Disconnecting:
					Debug.Log("Disconnecting reason: " + reason);
					break;

				// Other Lidgren statuses, such as RespondedConnect or None, end here and are
				// logged as errors with no other effect.
				default:
					Debug.LogError("Unhandled connection state!");
					break;
			}
		}

		private void NetworkTransportOnOperationResponse(byte operation, NetIncomingMessage netIncomingMessage)
		{
			// The raw byte is cast without a range check; a value with no registered handler, for
			// example one outside NetworkChatOperations, finds none and is logged and dropped
			// below.
			var chatOperationType = (NetworkChatOperations)operation;
			var handler = _handlers.FirstOrDefault(h => h.ChatOperationType == chatOperationType);

			if (handler == null)
			{
				Debug.LogError("No handler were found for ChatOperationType: " + chatOperationType);
				return;
			}

			// Request-only handlers just log an error here; response handlers deserialize the
			// message and raise ResponseReceived.
			handler.OperationResponse(netIncomingMessage);
		}
	}
}
