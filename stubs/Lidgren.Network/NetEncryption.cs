// Replacement for Lidgren.Network (not the library): the base of the message ciphers.
namespace Lidgren.Network
{
	/// <summary>
	/// Encrypts an outgoing message and decrypts an incoming one in place.
	/// </summary>
	public abstract class NetEncryption
	{
		protected NetEncryption(NetPeer peer)
		{
			Peer = peer;
		}

		public NetPeer Peer { get; private set; }

		public abstract bool Encrypt(NetOutgoingMessage msg);

		public abstract bool Decrypt(NetIncomingMessage msg);
	}
}
