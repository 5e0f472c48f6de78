/*
 * Holds the delivery method, operation, sub-operation byte and channel that the generic handlers
 * send with.
 */
using Lidgren.Network;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Client.Network.Handlers
{
	public struct NetworkHandlerSettings
	{
		public NetDeliveryMethod NetDeliveryMethod { get; set; }
		public OperationTypes Operation { get; set; }
		public byte Control { get; set; }
		public Channels Channel { get; set; }
	}
}
