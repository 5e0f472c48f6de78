// Replacement for Lidgren.Network (not the library): a message made by NetPeer.CreateMessage.
namespace Lidgren.Network
{
	/// <summary>
	/// The written bytes travel whole. The same message may be sent to several connections.
	/// </summary>
	public class NetOutgoingMessage : NetBuffer
	{
		internal NetOutgoingMessage()
			: base(null, 0)
		{
		}

		/// <summary>
		/// Encrypts everything written so far; write nothing after it.
		/// </summary>
		public bool Encrypt(NetXtea encryption)
		{
			return encryption.Encrypt(this);
		}
	}
}
