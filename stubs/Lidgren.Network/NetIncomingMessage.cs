// Replacement for Lidgren.Network (not the library): a message handed out by NetPeer.ReadMessage.
namespace Lidgren.Network
{
	/// <summary>
	/// StatusChanged carries the status as a byte and then the reason string. Data carries what the
	/// sender wrote, with the channel and delivery method it was sent with.
	/// </summary>
	public class NetIncomingMessage : NetBuffer
	{
		internal NetIncomingMessage(NetIncomingMessageType type, NetConnection sender, byte[] data, int length)
			: base(data, length)
		{
			MessageType = type;
			SenderConnection = sender;
		}

		public NetIncomingMessageType MessageType { get; private set; }

		/// <summary>
		/// The connection it came through or is about; null for messages of the peer itself.
		/// </summary>
		public NetConnection SenderConnection { get; private set; }

		public NetDeliveryMethod DeliveryMethod { get; internal set; }

		public int SequenceChannel { get; internal set; }

		/// <summary>
		/// False, with the message left as it was, when it is not something the key encrypted.
		/// </summary>
		public bool Decrypt(NetXtea encryption)
		{
			return encryption.Decrypt(this);
		}
	}
}
