// Replacement for Lidgren.Network (not the library): the enums the client and the stand-in server use.
namespace Lidgren.Network
{
	/// <summary>
	/// State of one connection. Sent as a byte at the front of every StatusChanged message.
	/// </summary>
	public enum NetConnectionStatus : byte
	{
		None = 0,
		InitiatedConnect = 1,
		Connected = 3,
		Disconnecting = 4,
		Disconnected = 5
	}

	/// <summary>
	/// Carried with every data message. The one method the client and the server send with: over the
	/// TCP link every message arrives reliably and in order.
	/// </summary>
	public enum NetDeliveryMethod : byte
	{
		ReliableOrdered = 5
	}

	/// <summary>
	/// What ReadMessage hands out.
	/// </summary>
	public enum NetIncomingMessageType
	{
		StatusChanged = 1,
		Data = 4,
		DebugMessage = 8,
		WarningMessage = 16
	}
}
