// Replacement for Lidgren.Network (not the library): a peer that accepts connections.
namespace Lidgren.Network
{
	/// <summary>
	/// Listens on 127.0.0.1 at Configuration.Port. A connection whose app identifier differs is
	/// refused; any other is approved at once.
	/// </summary>
	public class NetServer : NetPeer
	{
		public NetServer(NetPeerConfiguration config)
			: base(config)
		{
			config.AcceptIncomingConnections = true;
		}
	}
}
