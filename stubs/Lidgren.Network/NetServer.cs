// Replacement for Lidgren.Network (not the library): a peer that accepts connections.
namespace Lidgren.Network
{
	/// <summary>
	/// Listens on Configuration.LocalAddress (127.0.0.1 unless set) and Configuration.Port. A connection
	/// whose app identifier differs is refused; with ConnectionApproval enabled each new one arrives as
	/// a ConnectionApproval message to Approve or Deny, otherwise it is approved at once.
	/// </summary>
	public class NetServer : NetPeer
	{
		public NetServer(NetPeerConfiguration config)
			: base(config)
		{
			config.AcceptIncomingConnections = true;
		}

		public void SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method)
		{
			SendMessage(msg, recipient, method, 0);
		}
	}
}
