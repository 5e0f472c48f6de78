// Replacement for Lidgren.Network (not the library): one end of a link between two peers, over a TCP socket.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Lidgren.Network
{
	/// <summary>
	/// Frames on the socket: [body length, int32 little endian][kind][body]. Connect carries the app
	/// identifier, Disconnect the reason, Data the delivery method, the sequence channel and the
	/// message bytes. Every frame counts as traffic; each end sends a Ping every PingInterval and drops
	/// the link when nothing came for ConnectionTimeout. Every status change is handed out as a
	/// StatusChanged message, except for an accepted socket that never got as far as Connect.
	/// </summary>
	public class NetConnection
	{
		private const byte FrameConnect = 1;
		private const byte FrameConnectResponse = 2;
		private const byte FrameDisconnect = 3;
		private const byte FramePing = 4;
		private const byte FrameData = 5;

		private static readonly byte[] Empty = new byte[0];

		private readonly NetPeer _peer;

		// Lock order: _sync before _sendSync, never the other way.
		private readonly object _sync = new object();
		private readonly object _sendSync = new object();

		private Socket _socket;
		private NetworkStream _stream;
		private NetConnectionStatus _status;
		private long _lastHeard;
		private long _lastPing;

		/// <summary>
		/// An outgoing connection; Connect starts the handshake.
		/// </summary>
		internal NetConnection(NetPeer peer, IPEndPoint remote)
		{
			_peer = peer;
			RemoteEndPoint = remote;
		}

		/// <summary>
		/// An accepted socket; Receive then waits for the other end's Connect frame.
		/// </summary>
		internal NetConnection(NetPeer peer, Socket socket)
		{
			_peer = peer;
			_socket = socket;
			RemoteEndPoint = (IPEndPoint) socket.RemoteEndPoint;
		}

		public NetConnectionStatus Status
		{
			get { return _status; }
		}

		public IPEndPoint RemoteEndPoint { get; private set; }

		/// <summary>
		/// Free for the owner, e.g. the player behind a server connection.
		/// </summary>
		public object Tag { get; set; }

		#region Public

		/// <summary>
		/// Dropped unless Connected.
		/// </summary>
		public void SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method, int sequenceChannel)
		{
			if (_status != NetConnectionStatus.Connected)
				return;

			var body = new byte[msg.LengthBytes + 2];
			body[0] = (byte) method;
			body[1] = (byte) sequenceChannel;
			Buffer.BlockCopy(msg.Data, 0, body, 2, msg.LengthBytes);

			Send(FrameData, body);
		}

		/// <summary>
		/// Disconnecting, then Disconnected, both with the message; the other end gets Disconnected
		/// with it.
		/// </summary>
		public void Disconnect(string byeMessage)
		{
			lock (_sync)
			{
				if (_status == NetConnectionStatus.Disconnected)
					return;

				if (_status == NetConnectionStatus.Connected)
					SetStatus(NetConnectionStatus.Disconnecting, byeMessage);

				Refuse(byeMessage);
			}
		}

		#endregion

		#region Handshake

		/// <summary>
		/// Opens the socket and sends Connect, up to MaximumHandshakeAttempts times,
		/// ResendHandshakeInterval apart, until the other end accepts or refuses.
		/// </summary>
		internal void Connect()
		{
			lock (_sync)
				SetStatus(NetConnectionStatus.InitiatedConnect, "Locally requested connect");

			new Thread(Handshake) { IsBackground = true, Name = "Lidgren handshake" }.Start();
		}

		private void Handshake()
		{
			NetPeerConfiguration config = _peer.Configuration;

			for (int attempt = 0; attempt < config.MaximumHandshakeAttempts; attempt++)
			{
				long deadline = Environment.TickCount64 + (long) (config.ResendHandshakeInterval * 1000);

				if (_stream == null)
					TryOpen(deadline);

				lock (_sync)
				{
					if (_status != NetConnectionStatus.InitiatedConnect)
						return;

					if (_stream != null)
						Send(FrameConnect, Text(config.AppIdentifier));

					// SetStatus pulses _sync, so an answer ends the wait early.
					long left;
					while (_status == NetConnectionStatus.InitiatedConnect && (left = deadline - Environment.TickCount64) > 0)
						Monitor.Wait(_sync, (int) left);

					if (_status != NetConnectionStatus.InitiatedConnect)
						return;
				}
			}

			lock (_sync)
			{
				if (_status == NetConnectionStatus.InitiatedConnect)
					Close("Failed to establish connection - no response from remote host");
			}
		}

		private void TryOpen(long deadline)
		{
			var socket = new Socket(RemoteEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

			try
			{
				int wait = (int) Math.Max(0, deadline - Environment.TickCount64);

				if (socket.ConnectAsync(RemoteEndPoint).Wait(wait))
				{
					lock (_sync)
					{
						if (_status == NetConnectionStatus.InitiatedConnect)
						{
							Attach(socket);
							return;
						}
					}
				}
			}
			catch (Exception)
			{
				// Refused or unreachable: the next attempt tries again.
			}

			socket.Dispose();
		}

		private void OnConnectRequest(string appIdentifier)
		{
			if (appIdentifier != _peer.Configuration.AppIdentifier)
			{
				Refuse("Wrong application identifier!");
				return;
			}

			// Connected first, so data the other end sends at once is not dropped.
			SetStatus(NetConnectionStatus.Connected, "Connected");
			Send(FrameConnectResponse, Empty);
		}

		#endregion

		#region Socket

		/// <summary>
		/// Starts reading an accepted socket.
		/// </summary>
		internal void Receive()
		{
			lock (_sync)
				Attach(_socket);
		}

		private void Attach(Socket socket)
		{
			NetPeerConfiguration config = _peer.Configuration;

			socket.NoDelay = true;
			socket.ReceiveBufferSize = config.ReceiveBufferSize;
			socket.SendBufferSize = config.SendBufferSize;
			socket.SendTimeout = (int) (config.ConnectionTimeout * 1000);

			_socket = socket;
			_stream = new NetworkStream(socket, false);
			_lastHeard = _lastPing = Environment.TickCount64;

			new Thread(ReceiveLoop) { IsBackground = true, Name = "Lidgren receive" }.Start();
		}

		private void ReceiveLoop()
		{
			NetworkStream stream = _stream;
			var header = new byte[5];

			try
			{
				while (true)
				{
					ReadFully(stream, header);
					var body = new byte[BinaryPrimitives.ReadInt32LittleEndian(header)];
					ReadFully(stream, body);

					_lastHeard = Environment.TickCount64;

					lock (_sync)
						OnFrame(header[4], body);
				}
			}
			catch (Exception)
			{
				// The socket closed, at either end.
			}

			lock (_sync)
				Close("Connection closed");

			_socket.Dispose();
		}

		private void OnFrame(byte kind, byte[] body)
		{
			switch (kind)
			{
				case FrameConnect:
					if (_status == NetConnectionStatus.None)
						OnConnectRequest(new NetBuffer(body, body.Length).ReadString());
					else if (_status == NetConnectionStatus.Connected)
						Send(FrameConnectResponse, Empty);
					break;
				case FrameConnectResponse:
					if (_status == NetConnectionStatus.InitiatedConnect)
						SetStatus(NetConnectionStatus.Connected, "Connected");
					break;
				case FrameDisconnect:
					Close(new NetBuffer(body, body.Length).ReadString());
					break;
				case FrameData:
					if (_status != NetConnectionStatus.Connected)
						break;

					var data = new byte[body.Length - 2];
					Buffer.BlockCopy(body, 2, data, 0, data.Length);

					_peer.Release(new NetIncomingMessage(NetIncomingMessageType.Data, this, data, data.Length)
					{
						DeliveryMethod = (NetDeliveryMethod) body[0],
						SequenceChannel = body[1]
					});
					break;
			}
		}

		/// <summary>
		/// Pings and times out; run by the peer's heartbeat.
		/// </summary>
		internal void Heartbeat(long now)
		{
			NetPeerConfiguration config = _peer.Configuration;
			NetConnectionStatus status = _status;

			if (_stream == null || status == NetConnectionStatus.Disconnected)
				return;

			if (status != NetConnectionStatus.InitiatedConnect && now - _lastHeard > (long) (config.ConnectionTimeout * 1000))
			{
				lock (_sync)
					Close("Connection timed out");
				return;
			}

			if (now - _lastPing >= (long) (config.PingInterval * 1000))
			{
				_lastPing = now;
				Send(FramePing, Empty);
			}
		}

		/// <summary>
		/// Tells the other end why, then closes.
		/// </summary>
		private void Refuse(string reason)
		{
			Send(FrameDisconnect, Text(reason));
			Close(reason);
		}

		/// <summary>
		/// Ends the link: Disconnected with the reason. The socket stops sending at once (so what was
		/// sent still arrives) and is disposed when the other end closes too, or after two seconds.
		/// </summary>
		private void Close(string reason)
		{
			if (_status == NetConnectionStatus.Disconnected)
				return;

			if (_status == NetConnectionStatus.None)
				_status = NetConnectionStatus.Disconnected;
			else
				SetStatus(NetConnectionStatus.Disconnected, reason);

			_peer.Remove(this);

			Socket socket = _socket;

			if (socket == null)
				return;

			try
			{
				socket.Shutdown(SocketShutdown.Send);
			}
			catch (Exception)
			{
			}

			Task.Delay(2000).ContinueWith(t => socket.Dispose());
		}

		private void SetStatus(NetConnectionStatus status, string reason)
		{
			_status = status;

			var msg = new NetIncomingMessage(NetIncomingMessageType.StatusChanged, this, null, 0);
			msg.Write((byte) status);
			msg.Write(reason);
			_peer.Release(msg);

			Monitor.PulseAll(_sync);
		}

		/// <summary>
		/// A failed write breaks the socket, so the receiving side closes the link.
		/// </summary>
		private void Send(byte kind, byte[] body)
		{
			NetworkStream stream = _stream;

			if (stream == null)
				return;

			var frame = new byte[5 + body.Length];
			BinaryPrimitives.WriteInt32LittleEndian(frame, body.Length);
			frame[4] = kind;
			Buffer.BlockCopy(body, 0, frame, 5, body.Length);

			lock (_sendSync)
			{
				try
				{
					stream.Write(frame, 0, frame.Length);
				}
				catch (Exception)
				{
					try
					{
						_socket.Shutdown(SocketShutdown.Both);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private static void ReadFully(Stream stream, byte[] into)
		{
			for (int read = 0, n; read < into.Length; read += n)
			{
				n = stream.Read(into, read, into.Length - read);

				if (n == 0)
					throw new EndOfStreamException();
			}
		}

		private static byte[] Text(string text)
		{
			var buffer = new NetBuffer(null, 0);
			buffer.Write(text);

			var bytes = new byte[buffer.LengthBytes];
			Buffer.BlockCopy(buffer.Data, 0, bytes, 0, bytes.Length);
			return bytes;
		}

		#endregion
	}
}
