// Replacement for Lidgren.Network (not the library): a peer with one connection, to a server.
namespace Lidgren.Network
{
	public class NetClient : NetPeer
	{
		public NetClient(NetPeerConfiguration config)
			: base(config)
		{
		}

		/// <summary>
		/// The last connection made by Connect, or null.
		/// </summary>
		public NetConnection ServerConnection { get; private set; }

		/// <summary>
		/// Disconnected when there is no connection.
		/// </summary>
		public NetConnectionStatus ConnectionStatus
		{
			get { return ServerConnection == null ? NetConnectionStatus.Disconnected : ServerConnection.Status; }
		}

		/// <summary>
		/// While a connection is still up, another Connect only queues a WarningMessage and returns null.
		/// </summary>
		public override NetConnection Connect(string host, int port)
		{
			if (ServerConnection != null && ServerConnection.Status != NetConnectionStatus.Disconnected)
			{
				var warning = new NetIncomingMessage(NetIncomingMessageType.WarningMessage, null, null, 0);
				warning.Write("Connect attempt failed; already connected");
				Release(warning);
				return null;
			}

			ServerConnection = base.Connect(host, port);
			return ServerConnection;
		}

		public void Disconnect(string byeMessage)
		{
			if (ServerConnection != null)
				ServerConnection.Disconnect(byeMessage);
		}

		public void SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method)
		{
			SendMessage(msg, method, 0);
		}

		/// <summary>
		/// Dropped unless Connected.
		/// </summary>
		public void SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method, int sequenceChannel)
		{
			if (ServerConnection != null)
				ServerConnection.SendMessage(msg, method, sequenceChannel);
		}
	}
}
