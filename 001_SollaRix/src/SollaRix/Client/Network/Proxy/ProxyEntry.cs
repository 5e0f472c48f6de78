/*
 * One NetworkProxy record; a null Container marks a container-free entry.
 */
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Proxy
{
	public class ProxyEntry
	{
		public OperationTypes OperationType;
		public byte ControlByte;
		public IContainer Container;
	}
}
