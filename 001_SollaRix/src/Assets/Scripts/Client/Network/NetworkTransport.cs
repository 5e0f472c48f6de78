/*
 * Wraps a Lidgren NetClient as the client's connection to the game server. Start creates that
 * client, so Connect, Update, the send methods and the ConnectionStatus and ConnectionTimeout
 * properties need it to have run. Update drains incoming messages on a throttle, and
 * OnOperationResponse turns them into ConnectionStatusChanged or, for data, OperationResponse
 * events, decrypting data that is off the NoEncrypt channel. Outgoing messages carry an operation
 * byte, then in most forms a control byte, then an optional serialized container. They are
 * encrypted once SetEncryptionToken has stored a non-empty token.
 */
using System;
using System.IO;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Proxy;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using Unity.IO.Compression;
using UnityEngine;

namespace Assets.Scripts.Client.Network
{
	public class NetworkTransport
	{
		/// <summary>
		/// Raised with Lidgren's status and reason, and with Disconnected and a fixed reason when
		/// Connect or Update catches an exception.
		/// </summary>
		public event Action<NetConnectionStatus, string> ConnectionStatusChanged;

		/// <summary>
		/// Raised for each data message with its first payload byte; the message stays positioned
		/// after that byte for the subscriber to read on.
		/// </summary>
		public event Action<byte, NetIncomingMessage> OperationResponse;

		private const int SendIntervalMs = 100;
		private readonly NetPeerConfiguration _config;
		private NetClient _client;

		private string _token;

		private readonly NetworkContainersSerializer _serializer = new NetworkContainersSerializer();

		private int _nextSendTickCount = Environment.TickCount;

		public NetworkTransport(NetPeerConfiguration configuration)
		{
			if (configuration == null)
			{
				Debug.LogError("Configuration is null for a NetworkTransport");
				return;
			}

			_config = configuration;
		}

		public NetConnectionStatus ConnectionStatus
		{
			get { return _client.ConnectionStatus; }
		}

		public float ConnectionTimeout
		{
			get { return _client.Configuration.ConnectionTimeout; }
			set { _client.Configuration.ConnectionTimeout = value; }
		}

		public void Start()
		{
			_client = new NetClient(_config);
			_client.Start();
		}

		public void Update()
		{
			try
			{
				// Every queued message is read once per SendIntervalMs, so messages arriving
				// together are drained in the same pass.
				if (Environment.TickCount > _nextSendTickCount)
				{
					NetIncomingMessage inc;

					while ((inc = _client.ReadMessage()) != null)
					{
						OnOperationResponse(inc);
					}

					// The next pass is timed from when reading ended: a drain ending at tick 5000
					// allows the next one only after tick 5100.
					_nextSendTickCount = Environment.TickCount + SendIntervalMs;
				}
			}
			catch (Exception e)
			{
				// A failure while reading or dispatching ends the connection, with the exception
				// text as the reason. It is not rethrown, so the caller's loop keeps going.
				_client.Disconnect(string.Format("Disconnected with network exception: {0}", e.ToString()));
				Debug.LogException(e);
				ConnectionStatusChanged.SafeInvoke(NetConnectionStatus.Disconnected, "Network exception catched");
			}
		}

		public void Connect(string host, int port)
		{
			if (_client == null)
			{
				Debug.LogError("Client is null!");
				return;
			}
			try
			{
				_client.Connect(host, port);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				ConnectionStatusChanged.SafeInvoke(NetConnectionStatus.Disconnected, "Network connection exception");
			}

		}

		public void Stop()
		{
			_client.Disconnect("bye bye!");
		}

		private void OnOperationResponse(NetIncomingMessage inc)
		{
			switch (inc.MessageType)
			{
				case NetIncomingMessageType.WarningMessage:
					var warning = inc.ReadString();
					// Only warnings whose text contains SocketException shut the client down;
					// other warnings are just logged.
					var shouldShutdown = warning.Contains("SocketException");

					if (shouldShutdown)
					{
						// fix for iOS sleeping/waking up
						_client.Shutdown("bye bye");
						Debug.LogWarning("WarningMessage received. It should be caused by lidgren waking up on iOS from sleep mode. If you received this message in a different situtation - go ahead and explore. Something might be wrong.");
					}
					else
					{
						Debug.LogWarningFormat("WarningMessage received: {0}", warning);
					}
					break;
				case NetIncomingMessageType.StatusChanged:
					// Lidgren status messages hold the status as one byte followed by the reason
					// string, read here in that order.
					var status = (NetConnectionStatus) inc.ReadByte();
					var reason = inc.ReadString();
					ConnectionStatusChanged.SafeInvoke(status, reason);
					break;
				case NetIncomingMessageType.Data:
					// The NoEncrypt channel is read as it arrived, and every other data
					// message is decrypted first. While no token is set, Decrypt leaves the
					// message as it is.
					if (inc.SequenceChannel != (int) Channels.NoEncrypt)
						Decrypt(inc);

					// Read only after decryption, since the operation byte lies inside the
					// encrypted payload.
					var operation = inc.ReadByte();
					OperationResponse.SafeInvoke(operation, inc);
					break;
				case NetIncomingMessageType.DebugMessage:
					Debug.Log("ReceivedDebugMessage: " + inc.ReadString());
					break;
				default:
					Debug.LogWarning("Unhandled NetIncomingMessageType." + inc.MessageType);
					break;
			}
		}

		public void SetEncryptionToken(string token)
		{
			_token = token;
		}

		public void SendToServer(NetDeliveryMethod method, byte operation, byte control)
		{
			NetOutgoingMessage message = _client.CreateMessage();
			message.Write(operation);
			message.Write(control);

			// Encryption covers the whole payload, operation and control bytes included, on every
			// channel once a token is set.
			Encrypt(message);

			_client.SendMessage(message, method);
		}

		public void SendToServer(NetDeliveryMethod method, byte operation, byte control, object container, Channels channel)
		{
			NetOutgoingMessage message = _client.CreateMessage();
			
			message.Write(operation);
			message.Write(control);
			message.Write(container, _serializer);

			Encrypt(message);

			_client.SendMessage(message, method, (int) channel);
		}

		public void SendToServer(NetDeliveryMethod method, byte operation, byte control, Channels channel)
		{
			NetOutgoingMessage message = _client.CreateMessage();

			message.Write(operation);
			message.Write(control);

			Encrypt(message);

			_client.SendMessage(message, method, (int) channel);
		}

		/// <summary>
		/// This form writes the operation byte alone, with no control byte after it.
		/// </summary>
		public void SendToServer(OperationTypes operationType, NetDeliveryMethod method, Channels channel)
		{
			NetOutgoingMessage message = _client.CreateMessage();

			message.Write((byte)operationType);

			Encrypt(message);

			_client.SendMessage(message, method, (int)channel);
		}

		/// <summary>
		/// Sent on channel 0, with no control byte between the operation and the container, unlike
		/// the channel form above.
		/// </summary>
		public void SendToServer(NetDeliveryMethod method, byte operation, object container)
		{
			NetOutgoingMessage message = _client.CreateMessage();
			message.Write(operation);
			message.Write(container, _serializer);

			Encrypt(message);

			_client.SendMessage(message, method);
		}

		/// <summary>
		/// Copies every byte from the current read position to the end and deserializes them into a
		/// new T, so call it once the operation byte has been read. For example, a 40-byte message
		/// read up to byte 1 gives 39 bytes.
		/// </summary>
		public T GetObject<T>(NetIncomingMessage inc) where T : new()
		{
			var bytes = new byte[inc.LengthBytes - inc.PositionInBytes];
			inc.ReadBytes(bytes, 0, inc.LengthBytes - inc.PositionInBytes);

			T result = new T();

			using (MemoryStream ms = new MemoryStream(bytes))
			{
				_serializer.Deserialize(ms, result, typeof(T));
			}

			return result;
		}

		/// <summary>
		/// Like GetObject, but the remaining bytes are GZip data that is inflated while being
		/// deserialized.
		/// </summary>
		public T GetObjectZipped<T>(NetIncomingMessage inc) where T : new()
		{
			var bytes = new byte[inc.LengthBytes - inc.PositionInBytes];
			inc.ReadBytes(bytes, 0, inc.LengthBytes - inc.PositionInBytes);

			T result = new T();

			using (MemoryStream ms = new MemoryStream(bytes))
			using (GZipStream decompressor = new GZipStream(ms, CompressionMode.Decompress))
			{
				_serializer.Deserialize(decompressor, result, typeof(T));
			}

			return result;
		}

		#region Security

		/// <summary>
		/// With no token this returns false and leaves the message unencrypted. Otherwise a cipher
		/// keyed from the token is built for each message, so a new token takes effect from the
		/// next message.
		/// </summary>
		private bool Encrypt(NetOutgoingMessage message)
		{
			if (String.IsNullOrEmpty(_token))
				return false;

			NetXtea encryption = new NetXtea(_client, _token);
			return message.Encrypt(encryption);
		}

		private bool Decrypt(NetIncomingMessage message)
		{
			if (String.IsNullOrEmpty(_token))
				return false;

			NetXtea encryption = new NetXtea(_client, _token);
			return message.Decrypt(encryption);
		}

		#endregion
	}
}
