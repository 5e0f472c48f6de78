// Replacement for Lidgren.Network (not the library): the settings a peer is built with.
namespace Lidgren.Network
{
	/// <summary>
	/// Read live by the peer: ConnectionTimeout and PingInterval (seconds) may be changed after Start.
	/// </summary>
	public class NetPeerConfiguration
	{
		public NetPeerConfiguration(string appIdentifier)
		{
			AppIdentifier = appIdentifier;
			PingInterval = 4.0f;
			ConnectionTimeout = 25.0f;
			ReceiveBufferSize = 131071;
			SendBufferSize = 131071;
			MaximumConnections = 32;
			ResendHandshakeInterval = 3.0f;
			MaximumHandshakeAttempts = 5;
		}

		/// <summary>
		/// Both ends of a connection must have the same one, or the connection is refused.
		/// </summary>
		public string AppIdentifier { get; private set; }

		/// <summary>
		/// Port to listen on when AcceptIncomingConnections is set; 0 picks a free one (see NetPeer.Port).
		/// </summary>
		public int Port { get; set; }

		public float PingInterval { get; set; }

		public float ConnectionTimeout { get; set; }

		/// <summary>
		/// Messages are always sent at once; kept for the callers that set it.
		/// </summary>
		public bool AutoFlushSendQueue { get; set; }

		/// <summary>
		/// No effect on the loopback link; kept for the callers that set it.
		/// </summary>
		public bool EnableUPnP { get; set; }

		public int ReceiveBufferSize { get; set; }

		public int SendBufferSize { get; set; }

		public bool AcceptIncomingConnections { get; set; }

		public int MaximumConnections { get; set; }

		public float ResendHandshakeInterval { get; set; }

		public int MaximumHandshakeAttempts { get; set; }
	}
}
