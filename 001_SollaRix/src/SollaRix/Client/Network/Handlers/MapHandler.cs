/*
 * Fetches the player's map and PvE maps from the server and raises typed events with the replies.
 * The send methods put the Map operation byte and a MapOpTypes byte on the Identity channel.
 * OperationResponse reads that byte back and reads the container for it. It raises the event even
 * when OpResult is not Ok, after logging the DebugMessage. Two nested try blocks split errors: a
 * failure reading the sub-operation byte reaches the outer catch, and anything after it reaches
 * the inner one, which can name the op type.
 */
using System;
using JetBrains.Annotations;
using Lidgren.Network;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Map;
using SollaRix.Services.Enums.Network;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class MapHandler : INetworkHandler
	{
		[PublicAPI]
		public event Action<MapContainer> GetPlayerMapResponse;

		[PublicAPI]
		public event Action<MapContainer> SavePlayereMapResponse;

		[PublicAPI]
		public event Action<MapNamesListContainer> GetPveMapsNamesResponse;

		[PublicAPI]
		public event Action<PveRaidMapContainer> GetPveMapByNameResponse;

		OperationTypes INetworkHandler.OperationType { get { return OperationTypes.Map; } }

		void INetworkHandler.OperationResponse(NetIncomingMessage inc)
		{
			try
			{
				var opType = (MapOpTypes)inc.ReadByte();
				try
				{
					switch (opType)
					{
						case MapOpTypes.Get:
							MapContainer mapCont;
							// A Get body that cannot be read is logged and dropped, so
							// GetPlayerMapResponse never fires with a null container.
							try
							{
								mapCont = NetworkLogic.GetObject<MapContainer>(inc);
							}
							catch (Exception e)
							{
								Debug.LogException(e);
								return;
							}

							// A non-Ok result is only logged; subscribers still receive the
							// container and must check OpResult themselves.
							if (mapCont.OpResult != OperationResult.Ok)
							{
								NetworkLog.Log("MapOperationType.{0}: {1}", opType, mapCont.DebugMessage);
							}
							GetPlayerMapResponse.SafeInvoke(mapCont);
							break;
						case MapOpTypes.Update:
							// Unlike Get, a read failure here falls through to the inner
							// catch.
							mapCont = NetworkLogic.GetObject<MapContainer>(inc);
							if (mapCont.OpResult != OperationResult.Ok)
							{
								NetworkLog.Log("MapOperationType.{0}: {1}", opType, mapCont.DebugMessage);
							}
							// An Update reply raises SavePlayereMapResponse, even when its
							// OpResult is not Ok.
							SavePlayereMapResponse.SafeInvoke(mapCont);
							break;
						// The names list and PvE map replies work like Update: a read error goes
						// to the inner catch together with this op type.
						case MapOpTypes.GetPveMapsNamesNew:
							MapNamesListContainer mapNamesCont = NetworkLogic.GetObject<MapNamesListContainer>(inc);
							if (mapNamesCont.OpResult != OperationResult.Ok)
							{
								NetworkLog.Log("MapOperationType.{0}: {1}", opType, mapNamesCont.DebugMessage);
							}
							GetPveMapsNamesResponse.SafeInvoke(mapNamesCont);
							break;
						case MapOpTypes.GetPveMapByNameNew:
							var mapContPve = NetworkLogic.GetObject<PveRaidMapContainer>(inc);
							if (mapContPve.OpResult != OperationResult.Ok)
							{
								NetworkLog.Log("MapOperationType.{0}: {1}", opType, mapContPve.DebugMessage);
							}
							GetPveMapByNameResponse.SafeInvoke(mapContPve);
							break;
						default:
							NetworkLog.Log("Unhandled MapOperationType: " + opType);
							break;
					}
				}
				catch (Exception e)
				{
					// Reports with the op type already read, which the outer catch cannot do
					// because opType is out of its scope.
					NetworkLog.HandlerException(opType, e);
				}
			}
			catch (Exception e)
			{
				NetworkLog.Log(e);
			}
		}

		public void GetPlayerMap()
		{
			// Sends only the two operation bytes; the reply is handled by the Get case.
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Map, (byte)MapOpTypes.Get, Channels.Identity);
		}

		public void GetPveMapsNames()
		{
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Map, (byte)MapOpTypes.GetPveMapsNamesNew, Channels.Identity);
		}

		/// <summary>
		/// Only MapName is set on the request MapContainer; the reply is read as a
		/// PveRaidMapContainer, a different type from the one sent.
		/// </summary>
		public void GetPveMapByName(string name)
		{
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Map, (byte)MapOpTypes.GetPveMapByNameNew, new MapContainer { MapName = name }, Channels.Identity);
		}
	}
}
