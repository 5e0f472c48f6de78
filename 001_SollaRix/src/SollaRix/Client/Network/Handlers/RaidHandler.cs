/*
 * Client-side endpoint for raid operations. Each public method sends a request tagged with
 * OperationTypes.Raid, a RaidOpTypes byte and a container. OperationResponse later turns the
 * server's reply into one of the public events. Each reply starts with a RaidOpTypes byte, which
 * picks the container type read from the rest of the message and the event that receives it. No
 * state links a request to its reply, so subscribers match them up themselves.
 */
namespace SollaRix.Client.Network.Handlers
{
    using System;

    using Client.Network;

    using Lidgren.Network;

    using SollaRix.Client.Extensions;
    using SollaRix.Services.Containers.Raid;
    using SollaRix.Services.Containers.Raid.Maps;
    using SollaRix.Services.Containers.Raid.Revenge;
    using SollaRix.Services.Enums.Network;
    using SollaRix.Services.Enums.Raid;

    using UnityEngine;

    public sealed class RaidHandler : INetworkHandler
    {
        /// <summary>
        /// The same OperationTypes value that every send method below writes as its first byte.
        /// </summary>
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.Raid;
            }
        }

        public event Action<ReplayRaidMapContainer> GetReplayDataResponse;

        public event Action<RaidStartContainer> RaidStartResponse;

        public event Action<TotalRaidContainer> RaidCompleteResponse;

        public event Action<SpentEnergyContainer> SpentEnergyResponse;

        public event Action<InstantEnergyRestoreContainer> InstantRestoreEnergyResponse;

        public event Action<CommitRevengeResponseContainer> CommitRevengeResponse; 

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // Read before the try so the value is in scope for the catch, which reports it. An
            // exception from this read is not caught here.
            var raidOpType = (RaidOpTypes)inc.ReadByte();

            try
            {
                // Every branch reads its container, logs its OpResult and then raises the event
                // whatever that result was. Subscribers therefore also get Warning, Error and Nop
                // replies and must check OpResult themselves.
                switch (raidOpType)
                {
                    case RaidOpTypes.Complete:
					{
                        TotalRaidContainer raidCompleteInfo = NetworkLogic.GetObject<TotalRaidContainer>(inc);
                        // ValidateOpResult logs only non-Ok results, and its bool return is
                        // ignored here, so an Error does not stop the event below.
                        raidCompleteInfo.ValidateOpResult(raidOpType);
					
                        RaidCompleteResponse.SafeInvoke(raidCompleteInfo);
					}
                        break;

					case RaidOpTypes.Start:
					{
						RaidStartContainer raidStartInfo = NetworkLogic.GetObject<RaidStartContainer>(inc);
                        raidStartInfo.ValidateOpResult(raidOpType);
					
						RaidStartResponse.SafeInvoke(raidStartInfo);
					}
						break;

					case RaidOpTypes.GetReplayData:
					{
						ReplayRaidMapContainer raidReplayInfo = NetworkLogic.GetObject<ReplayRaidMapContainer>(inc);
                        raidReplayInfo.ValidateOpResult(raidOpType);
						
						GetReplayDataResponse.SafeInvoke(raidReplayInfo);
					}
						break;

                    case RaidOpTypes.EnergySpent:
                    {
                        var spentEnergy = NetworkLogic.GetObject<SpentEnergyContainer>(inc);
                        spentEnergy.ValidateOpResult(raidOpType);

                        SpentEnergyResponse.SafeInvoke(spentEnergy);
                    }
                        break;

                    case RaidOpTypes.InstantEnergyRestore:
                    {
                        var restoreEnergyInfo = NetworkLogic.GetObject<InstantEnergyRestoreContainer>(inc);
                        restoreEnergyInfo.ValidateOpResult(raidOpType);

                        InstantRestoreEnergyResponse.SafeInvoke(restoreEnergyInfo);
                    }
                        break;

                    case RaidOpTypes.CommitRevenge:
                    {
                        var commitRevengeInfo = NetworkLogic.GetObject<CommitRevengeResponseContainer>(inc);
                        // LogOpResult, unlike ValidateOpResult in the other branches, also logs
                        // Ok, so every revenge reply leaves a log line.
                        commitRevengeInfo.LogOpResult(raidOpType);

                        CommitRevengeResponse.SafeInvoke(commitRevengeInfo);
                    }
                        break;

					// An unknown sub-op byte only logs an error; the rest of the message is left
					// unread and no event fires.
					default:
						Debug.LogError(string.Format("RaidOpTypes.{0}: {1}", raidOpType, "Unhandled operation"));
						break;
				}
            }
            catch (Exception e)
            {
				// Exceptions thrown inside the try, such as while reading a container, are logged
				// with the sub-op type instead of propagating.
				Client.Network.NetworkLog.HandlerException(raidOpType, e);
            }
        }

        /// <summary>
        /// Sends the caller's container unchanged; the reply comes back as a TotalRaidContainer on
        /// RaidCompleteResponse.
        /// </summary>
        public void RaidComplete(TotalRaidContainer raidContainer)
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered, 
                (byte)OperationTypes.Raid,
                (byte)RaidOpTypes.Complete,
				raidContainer);
        }

        /// <summary>
        /// Only OpponentId is set; the reply reuses RaidStartContainer and comes through
        /// RaidStartResponse.
        /// </summary>
        public void RaidStart(int opponentId)
        {
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered,//NetDeliveryMethod
				(byte)OperationTypes.Raid,//OperationTypes
				(byte)RaidOpTypes.Start,
				new RaidStartContainer
				{
					OpponentId = opponentId
				});
        }

        /// <summary>
        /// Request and reply use different containers: RaidReplayRequestContainer carries only
        /// RaidId, and the reply is a ReplayRaidMapContainer on GetReplayDataResponse.
        /// </summary>
        public void GetReplayData(int raidId)
        {
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, //NetDeliveryMethod
				(byte)OperationTypes.Raid, //OperationTypes
				(byte)RaidOpTypes.GetReplayData,
				new RaidReplayRequestContainer
				{
					RaidId = raidId
				});
        }

        /// <summary>
        /// One SpentEnergyContainer type carries the amount out and the reply back through
        /// SpentEnergyResponse.
        /// </summary>
        public void SpentEnergy(float energy)
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered,
                (byte)OperationTypes.Raid,
                (byte)RaidOpTypes.EnergySpent,
                new SpentEnergyContainer
                {
                    Energy = energy
                }
                );
        }

        /// <summary>
        /// The crystals argument travels as the container's Gems field.
        /// </summary>
        public void InstantRestoreEnergy(float energy, int crystals)
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered,
                (byte)OperationTypes.Raid,
                (byte)RaidOpTypes.InstantEnergyRestore,
                new InstantEnergyRestoreContainer
                {
                    Energy = energy,
                    Gems = crystals
                }
                );
        }

        /// <summary>
        /// The reply raises CommitRevengeResponse.
        /// </summary>
        public void CommitRevenge(int raidId)
        {
            NetworkLogic.SendToServer(
                NetDeliveryMethod.ReliableOrdered,
                (byte)OperationTypes.Raid,
                (byte)RaidOpTypes.CommitRevenge,
                new CommitRevengeRequestContainer { RaidId = raidId }
                );
        }
    }
}
