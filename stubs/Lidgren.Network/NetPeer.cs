// Replacement for Lidgren.Network (not the library): the base of NetClient and NetServer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lidgren.Network
{
	/// <summary>
	/// Owns the connections, a listening socket when AcceptIncomingConnections is set, and a heartbeat
	/// thread that pings and times out. Everything that happens is queued for ReadMessage, in the order
	/// it happened on each connection.
	/// </summary>
	public class NetPeer
	{
		private readonly NetPeerConfiguration _configuration;
		private readonly ConcurrentQueue<NetIncomingMessage> _received = new ConcurrentQueue<NetIncomingMessage>();

		// Every link that is not Disconnected yet, handshaking ones included.
		private readonly List<NetConnection> _links = new List<NetConnection>();

		private Socket _listener;
		private volatile bool _running;

		// Bumped by Start, so a heartbeat left from before a Shutdown stops.
		private volatile int _generation;

		public NetPeer(NetPeerConfiguration config)
		{
			_configuration = config;
		}

		public NetPeerConfiguration Configuration
		{
			get { return _configuration; }
		}

		/// <summary>
		/// The port listened on, once started (the one picked when the configuration says 0).
		/// </summary>
		public int Port { get; private set; }

		public void Start()
		{
			if (_running)
				return;

			_running = true;

			if (_configuration.AcceptIncomingConnections)
			{
				_listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				_listener.Bind(new IPEndPoint(IPAddress.Loopback, _configuration.Port));
				_listener.Listen(_configuration.MaximumConnections);
				Port = ((IPEndPoint) _listener.LocalEndPoint).Port;

				new Thread(AcceptLoop) { IsBackground = true, Name = "Lidgren accept" }.Start(_listener);
			}

			new Thread(HeartbeatLoop) { IsBackground = true, Name = "Lidgren heartbeat" }.Start(++_generation);
		}

		/// <summary>
		/// The connections the peer holds now (a copy).
		/// </summary>
		public List<NetConnection> Connections
		{
			get { return Snapshot(); }
		}

		/// <summary>
		/// Disconnects every connection with the message and stops listening; Start makes the peer
		/// usable again. Messages already queued can still be read.
		/// </summary>
		public void Shutdown(string bye)
		{
			_running = false;

			if (_listener != null)
			{
				_listener.Dispose();
				_listener = null;
			}

			foreach (NetConnection connection in Snapshot())
				connection.Disconnect(bye);
		}

		/// <summary>
		/// Never blocks: null when nothing waits.
		/// </summary>
		public NetIncomingMessage ReadMessage()
		{
			NetIncomingMessage msg;
			return _received.TryDequeue(out msg) ? msg : null;
		}

		public NetOutgoingMessage CreateMessage()
		{
			return new NetOutgoingMessage();
		}

		/// <summary>
		/// Starts the handshake; the result arrives as StatusChanged messages (InitiatedConnect, then
		/// Connected or Disconnected with the reason).
		/// </summary>
		public virtual NetConnection Connect(string host, int port)
		{
			if (!_running)
				throw new InvalidOperationException("Must call Start() first");

			IPAddress address;

			if (!IPAddress.TryParse(host, out address))
			{
				IPAddress[] addresses = Dns.GetHostAddresses(host);
				address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
			}

			var connection = new NetConnection(this, new IPEndPoint(address, port));

			lock (_links)
				_links.Add(connection);

			connection.Connect();
			return connection;
		}

		internal void Release(NetIncomingMessage msg)
		{
			_received.Enqueue(msg);
		}

		internal void Remove(NetConnection connection)
		{
			lock (_links)
				_links.Remove(connection);
		}

		private List<NetConnection> Snapshot()
		{
			lock (_links)
				return new List<NetConnection>(_links);
		}

		private void AcceptLoop(object state)
		{
			var listener = (Socket) state;

			while (_running)
			{
				Socket socket;

				try
				{
					socket = listener.Accept();
				}
				catch (Exception)
				{
					// Disposed by Shutdown.
					return;
				}

				var connection = new NetConnection(this, socket);

				lock (_links)
					_links.Add(connection);

				connection.Receive();
			}
		}

		private void HeartbeatLoop(object generation)
		{
			while (_running && _generation == (int) generation)
			{
				long now = Environment.TickCount64;

				foreach (NetConnection connection in Snapshot())
					connection.Heartbeat(now);

				Thread.Sleep(10);
			}
		}
	}
}
