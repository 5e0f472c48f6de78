// Replacement for Lidgren.Network (not the library): the enums the client and the stand-in server use.
using System;

namespace Lidgren.Network
{
	/// <summary>
	/// State of one connection. Sent as a byte at the front of every StatusChanged message.
	/// </summary>
	public enum NetConnectionStatus : byte
	{
		None = 0,
		InitiatedConnect = 1,
		RespondedAwaitingApproval = 2,
		Connected = 3,
		Disconnecting = 4,
		Disconnected = 5
	}

	/// <summary>
	/// Carried with every data message. Over the TCP link every method arrives reliably and in order.
	/// </summary>
	public enum NetDeliveryMethod : byte
	{
		Unknown = 0,
		Unreliable = 1,
		UnreliableSequenced = 2,
		ReliableUnordered = 3,
		ReliableSequenced = 4,
		ReliableOrdered = 5
	}

	/// <summary>
	/// What ReadMessage hands out. Flags, so the configuration can switch single types on and off.
	/// </summary>
	[Flags]
	public enum NetIncomingMessageType
	{
		Error = 0,
		StatusChanged = 1 << 0,
		ConnectionApproval = 1 << 1,
		Data = 1 << 2,
		DebugMessage = 1 << 3,
		WarningMessage = 1 << 4,
		ErrorMessage = 1 << 5
	}
}
