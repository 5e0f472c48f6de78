/*
 * Loads reference tables from the server. Each Get method sends OperationTypes.References plus one
 * ReferencesOpTypes byte and no container. The reply begins with the same kind of byte, and the
 * switch in OperationResponse uses it to pick the container type and the event to raise. No state
 * pairs a request with its reply, so a subscriber added after the reply has been handled does not
 * see it.
 */
namespace SollaRix.Client.Network.Handlers
{
    using System;

    using Client.Network;

    using Lidgren.Network;

    using SollaRix.Client.Extensions;
    using SollaRix.Services.Containers.References.Chars;
    using SollaRix.Services.Containers.References.CommonProperties;
    using SollaRix.Services.Containers.References.Gems;
    using SollaRix.Services.Containers.References.Raid;
    using SollaRix.Services.Containers.References.Shield;
    using SollaRix.Services.Containers.Traps;
    using SollaRix.Services.Enums;
    using SollaRix.Services.Enums.Network;
    using SollaRix.Services.Enums.References;

    using UnityEngine;

    public sealed class ReferencesHandler : INetworkHandler
    {
        public event Action<GemResSigmentsInfoContainer> GetReferenceResourcesForGemsResponse;

        public event Action<GemTimeSigmentsInfoContainer> GetReferenceTimesForGemsResponse;

        public event Action<StorageRobberyLimitListContainer> GetStoragesLimitsResponse;
		
        public event Action<TowerBuildingCharInfoContainer> GetCharsInTowerBuildingsResponse;
		
        public event Action<ShieldListContainer> GetShieldsResponse;

        public event Action<CommonPropertyListContainer> GetCommonPropertiesResponse;

        /// <summary>
        /// The same value that each request below writes as its first byte.
        /// </summary>
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.References;
            }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // Declared outside the try so the catch can pass it to HandlerException.
            var refsOpType = (ReferencesOpTypes)inc.ReadByte();

            try
            {
                // In every case the event is raised even when OpResult is not Ok, so
                // subscribers must check OpResult themselves.
                switch ((ReferencesOpTypes)refsOpType)
                {
				// The first three cases log any non-Ok result, Warning and Nop included, as an
				// error inline. The later cases leave the severity to ValidateOpResult.
				case ReferencesOpTypes.GetGemResourceSigments:
					var gemResSigmentsInfo = NetworkLogic.GetObject<GemResSigmentsInfoContainer>(inc);
					if (gemResSigmentsInfo.OpResult != OperationResult.Ok) 
					{
						//problem found
						Debug.LogError(string.Format("{0}.{1}: {2} {3}", "ReferencesOpTypes", refsOpType, "OperationResult." + gemResSigmentsInfo.OpResult, gemResSigmentsInfo.DebugMessage));
					}
                        GetReferenceResourcesForGemsResponse.SafeInvoke(gemResSigmentsInfo);
						break;
				case ReferencesOpTypes.GetGemTimeSigments:
					var gemTimeSigmentsInfo = NetworkLogic.GetObject<GemTimeSigmentsInfoContainer>(inc);
					if (gemTimeSigmentsInfo.OpResult != OperationResult.Ok) 
					{
						//problem found
						Debug.LogError(string.Format("{0}.{1}: {2} {3}", "ReferencesOpTypes", refsOpType, "OperationResult." + gemTimeSigmentsInfo.OpResult, gemTimeSigmentsInfo.DebugMessage));
					}
                        GetReferenceTimesForGemsResponse.SafeInvoke(gemTimeSigmentsInfo);
						break;
				case ReferencesOpTypes.GetStoragesLimits:
					var storageRobberyLimits = NetworkLogic.GetObject<StorageRobberyLimitListContainer>(inc);
					if (storageRobberyLimits.OpResult != OperationResult.Ok) 
					{
						//problem found
						Debug.LogError(string.Format("{0}.{1}: {2} {3}", "ReferencesOpTypes", refsOpType, "OperationResult." + storageRobberyLimits.OpResult, storageRobberyLimits.DebugMessage));
					}
                        GetStoragesLimitsResponse.SafeInvoke(storageRobberyLimits);
					break;
                    case ReferencesOpTypes.GetCharsInTowerBuildings:
                        var charsInTowerBuildings = NetworkLogic.GetObject<TowerBuildingCharInfoContainer>(inc);
                        // ValidateOpResult logs Warning as a warning, Error as an error and Nop as
                        // info, and writes nothing for Ok.
                        charsInTowerBuildings.ValidateOpResult(ReferencesOpTypes.GetCharsInTowerBuildings);
                        GetCharsInTowerBuildingsResponse.SafeInvoke(charsInTowerBuildings);
                        break;
                    case ReferencesOpTypes.GetShields:
                        var shields = NetworkLogic.GetObject<ShieldListContainer>(inc);
                        shields.ValidateOpResult(ReferencesOpTypes.GetShields);
                        GetShieldsResponse.SafeInvoke(shields);
                        break;
                    case ReferencesOpTypes.GetCommonProperties:
                        var props = NetworkLogic.GetObject<CommonPropertyListContainer>(inc);
                        props.ValidateOpResult(refsOpType);
                        GetCommonPropertiesResponse.SafeInvoke(props);
                        break;
                    // Here only the Entries array reaches subscribers, so they cannot see OpResult
                    // or DebugMessage and must rely on the log from ValidateOpResult.
                    case ReferencesOpTypes.GetTrapsCatalog:
                        TrapsDataCatalogContainer trapsCatalog = NetworkLogic.GetObject<TrapsDataCatalogContainer>(inc);
                        trapsCatalog.ValidateOpResult(ReferencesOpTypes.GetTrapsCatalog);

                        // The event starts with a no-op handler that outside code cannot remove,
                        // so this test passes unless the field is reassigned inside this class.
                        if (GotTrapsCatalogContainer != null)
                        {
                            GotTrapsCatalogContainer(trapsCatalog.Entries);
                        }

                        break;
                    // Unknown op types are logged and the message body is left unread.
                    default:

                        Debug.LogError(string.Format("Unhandled ReferencesOpTypes.{0}", refsOpType));
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions from reading any container, including any thrown by
                // GotTrapsCatalogContainer subscribers, are logged here instead of propagating.
                Client.Network.NetworkLog.HandlerException(refsOpType, e);
            }
        }

		/// <summary>
		/// Like the other Get methods it sends only the two op bytes. The reply is routed by the
		/// GetGemResourceSigments byte to GetReferenceResourcesForGemsResponse.
		/// </summary>
		public void GetReferenceResourcesForGems()
		{
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, //NetDeliveryMethod
				(byte)OperationTypes.References, //OperationTypes
				(byte)ReferencesOpTypes.GetGemResourceSigments);
		}

		/// <summary>
		/// The reply arrives on GetReferenceTimesForGemsResponse.
		/// </summary>
		public void GetReferenceTimesForGems()
		{
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, 
				(byte)OperationTypes.References, 
				(byte)ReferencesOpTypes.GetGemTimeSigments);
		}
		
		/// <summary>
		/// The reply arrives on GetStoragesLimitsResponse as a StorageRobberyLimitListContainer.
		/// </summary>
		public void GetStoragesLimits()
		{
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, 
				(byte)OperationTypes.References, 
				(byte)ReferencesOpTypes.GetStoragesLimits);
		}
		
        /// <summary>
        /// The reply arrives on GetCharsInTowerBuildingsResponse.
        /// </summary>
        public void GetCharsInTowerBuildings()
		{
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, //NetDeliveryMethod
				(byte)OperationTypes.References, //OperationTypes
				(byte)ReferencesOpTypes.GetCharsInTowerBuildings);
		}
		
        /// <summary>
        /// The reply arrives on GetShieldsResponse as a ShieldListContainer.
        /// </summary>
        public void GetShields()
        {
			NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered, //NetDeliveryMethod
                (byte)OperationTypes.References, //OperationTypes
                (byte)ReferencesOpTypes.GetShields);
        }

        /// <summary>
        /// The reply arrives on GetCommonPropertiesResponse.
        /// </summary>
        public void GetCommonProperties()
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered,
                (byte)OperationTypes.References,
                (byte)ReferencesOpTypes.GetCommonProperties);
        }

        /// <summary>
        /// Unlike the other events, this one starts with an empty handler and carries only the
        /// entries array, not the whole container.
        /// </summary>
        public event Action<TrapsDataCatalogEntryContainer[]> GotTrapsCatalogContainer = (container) => { };

        /// <summary>
        /// The reply raises GotTrapsCatalogContainer.
        /// </summary>
        public void GetTrapsCatalog()
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered,
                (byte)OperationTypes.References,
                (byte)ReferencesOpTypes.GetTrapsCatalog);
        }
    }
}
