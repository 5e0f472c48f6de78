/*
 * Maps Events-operation replies to typed events for event lists, single events, viewed marks and
 * achievements. Each incoming message begins with a sub-op byte that selects the container type.
 * That container is deserialized, passed to ValidateOpResult, and raised on the matching event.
 * This class sends only the GetEvents and CheckAsViewed requests.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
    /// <summary>
    /// Event and achievement responses for OperationTypes.Events.
    /// </summary>
    public sealed class EventsHandler : INetworkHandler
    {
        public event Action<EventListContainer> GetEventsResponse;
        public event Action<EventItemContainer> NewEventResponse;
        /// <summary>
        /// Carries an EventItemContainer, even though the CheckAsViewed request sends a
        /// CheckViewedEventsContainer.
        /// </summary>
        public event Action<EventItemContainer> CheckAsViewedResponse;
        public event Action<PlayerAchievementsContainer> AchievementsReceived;
        public event Action<AchievementCompletedContainer> AchievementCompleted;
        public event Action<TakeAchievementRewardResponseContainer> AchievementRewardTakenResponse;

        OperationTypes INetworkHandler.OperationType
        {
            get { return OperationTypes.Events; }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            try
            {
                // Read inside the try, unlike in ChampionsHandler and ChatHandler, so a failure
                // reading the byte is caught too. opType is then out of scope in the catch, so it
                // logs with Debug.LogException instead of HandlerException.
                var opType = (EventOpTypes)inc.ReadByte();
                switch (opType)
                {
                    case EventOpTypes.GetEvents:
                        var resGetEvent = NetworkLogic.GetObject<EventListContainer>(inc);
                        // ValidateOpResult's return value is not checked in any case, so each
                        // event is raised whatever it reports.
                        NetworkLog.ValidateOpResult(resGetEvent, opType);
                        GetEventsResponse.SafeInvoke(resGetEvent);
                        break;
                    case EventOpTypes.NewEvent:
                        var resNewEvent = NetworkLogic.GetObject<EventItemContainer>(inc);
                        NetworkLog.ValidateOpResult(resNewEvent, opType);
                        NewEventResponse.SafeInvoke(resNewEvent);
                        break;
                    case EventOpTypes.CheckAsViewed:
                        var resCheckAsViewed = NetworkLogic.GetObject<EventItemContainer>(inc);
                        NetworkLog.ValidateOpResult(resCheckAsViewed, opType);
                        CheckAsViewedResponse.SafeInvoke(resCheckAsViewed);
                        break;
                    case EventOpTypes.AchievementCompleted:
                        var resAchievementCompleted = NetworkLogic.GetObject<AchievementCompletedContainer>(inc);
                        NetworkLog.ValidateOpResult(resAchievementCompleted, opType);
                        AchievementCompleted.SafeInvoke(resAchievementCompleted);
                        break;
                    case EventOpTypes.GetAchievements:
                        var resAchievements = NetworkLogic.GetObject<PlayerAchievementsContainer>(inc);
                        NetworkLog.ValidateOpResult(resAchievements, opType);
                        AchievementsReceived.SafeInvoke(resAchievements);
                        break;
                    case EventOpTypes.TakeAchievementReward:
                        var achievementRewardTakenResponse = NetworkLogic.GetObject<TakeAchievementRewardResponseContainer>(inc);
                        NetworkLog.ValidateOpResult(achievementRewardTakenResponse, opType);
                        AchievementRewardTakenResponse.SafeInvoke(achievementRewardTakenResponse);
                        break;
                    // Codes that are not handled are logged and otherwise dropped.
                    // AchievementCompleted and NewEvent arrive without any request sent
                    // from this class.
                    default:
                        Debug.LogError("Unhandled EventOpTypes." + opType);
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }

        public void GetEvents()
        {
            // Sends no body; the reply comes back under GetEvents as an EventListContainer.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Events, (byte)EventOpTypes.GetEvents, Channels.Main);
        }

        public void CheckAsViewed(CheckViewedEventsContainer container)
        {
            // The caller's container is sent unchanged, and the server's reply raises
            // CheckAsViewedResponse.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Events, (byte) EventOpTypes.CheckAsViewed, container, Channels.Main);
        }
    }
}
