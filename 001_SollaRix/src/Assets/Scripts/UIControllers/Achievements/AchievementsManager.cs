/*
 * Keeps the player's achievement and reward lists in one container and relays completion events to
 * the UI. Start subscribes to repository loading and to network completions, and fetches the
 * Google+ achievement network. When the repositories finish loading, the container is built from
 * instance data and announced through AchievementsReceived. On a completion, the reward is
 * appended locally if the achievement is already known; otherwise the full list is requested
 * again. AchievementComplete is then raised, and non-daily achievements that have design data are
 * reported as fully done. TakeReward sends a request, and a failed response restarts the
 * application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.SocialNetworks;
using Lidgren.Network;
using SollaRix;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Achievements
{
    /// <summary>
    /// Scene singleton that holds the player's achievements and reward entries, forwards server
    /// completions, and reports non-daily ones to Google+.
    /// </summary>
    public class AchievementsManager : MonoBehaviour
    {
        /// <summary>
        /// Backing field, written only through the PlayerAchievementsContainer setter.
        /// </summary>
        private PlayerAchievementsContainer _playerAchievementsContainer;
        private IAchievementNetwork _achievementNetwork;

        public static AchievementsManager Instance { get; private set; }

        public PlayerAchievementsContainer PlayerAchievementsContainer
        {
            get { return _playerAchievementsContainer; }
            // Replaces a null reward array with an empty one on the container passed in. This lets
            // AddRewardsContainerToAchievementsContainer and AchievementView enumerate rewards
            // without null checks.
            private set
            {
                _playerAchievementsContainer = value;

                _playerAchievementsContainer.PlayerAchievementRewards =
                    _playerAchievementsContainer.PlayerAchievementRewards ??
                    new PlayerAchievementRewardEntryContainer[0];
            }
        }

        public event Action<int> AchievementComplete;
        public event Action<PlayerAchievementsContainer> AchievementsReceived;
        public event Action RewardTaken;

        /// <summary>
        /// The first instance becomes Instance; any later one only logs and stays alive, while
        /// Instance keeps pointing to the first.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Debug.LogError("New instance of AchievementManager was created. Dat is some unexpected behaviour.");
            }
        }

        private void Start()
        {
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
            NetworkLogic.Instance.Events.AchievementCompleted += OnAchievementComplete;
            // Only the Google+ network is used for progress reports in OnAchievementComplete.
            _achievementNetwork = MonoSingleton<SocialNetworksManagerComponent>.Instance.Manager.GetAchievementNetwork(SocialNetworks.GooglePlus);

            if (_achievementNetwork == null)
            {
                Debug.LogError("AchievementNetwork is null. Whaaaaaaat");
            }
        }

        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer,
            InstanceDataRepositoryContainer instanceDataRepositoryContainer)
        {
            // One-shot handler: it unsubscribes on its first call.
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;

            PlayerAchievementsContainer = new PlayerAchievementsContainer
            {
                PlayerAchievements = instanceDataRepositoryContainer.PlayerAchievements,
                PlayerAchievementRewards = instanceDataRepositoryContainer.PlayerAchievementRewards
            };

            // Goes through the same handler as network responses, which stores the container again
            // and raises AchievementsReceived unless OpResult is Error.
            OnAchievementsReceived(PlayerAchievementsContainer);
        }

        private void OnDestroy()
        {
            NetworkLogic.Instance.Events.AchievementCompleted -= OnAchievementComplete;
            NetworkLogic.Instance.Events.AchievementsReceived -= OnAchievementsReceived;
            NetworkLogic.Instance.Events.AchievementRewardTakenResponse -= OnAchievementRewardTakenResponse;
            // Clearing the events drops every outside subscriber of these two events.
            AchievementComplete = null;
            AchievementsReceived = null;
        }

        public void RequestAchievements()
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) NetworkOutboundMessages.Achievements,
                (byte) MessageTypes.AllAchievementsRequest, Channels.Main);

            // Subscribed after sending; OnAchievementsReceived removes itself on the first
            // response, so each request handles one reply.
            NetworkLogic.Instance.Events.AchievementsReceived += OnAchievementsReceived;
        }

        /// <summary>
        /// Wraps the single reward entry id in a list, because the request container carries a list
        /// of ids.
        /// </summary>
        public void TakeReward(int playerAchievementId)
        {
            var ids = new List<int>();
            ids.Add(playerAchievementId);

            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) NetworkOutboundMessages.Achievements,
                (byte) MessageTypes.RewardTakeRequest, new TakeAchievementRewardContainer {Ids = ids},
                Channels.Main);

            // The subscription is replaced rather than added, so one response runs the handler
            // once; it is removed at destroy.
            NetworkLogic.Instance.Events.AchievementRewardTakenResponse -= OnAchievementRewardTakenResponse;
            NetworkLogic.Instance.Events.AchievementRewardTakenResponse += OnAchievementRewardTakenResponse;
            // Raised right after sending, without waiting for the server's response.
            RewardTaken.SafeInvoke();
        }

        private void OnAchievementRewardTakenResponse(
            TakeAchievementRewardResponseContainer takeAchievementRewardResponseContainer)
        {
            // Any result other than Success logs the reason and restarts the application; a
            // success needs nothing further here.
            if (takeAchievementRewardResponseContainer.Result != TakeAchievementRewardResult.Success)
            {
                Debug.LogErrorFormat("Achievement take failed with following reason: {0}",
                    takeAchievementRewardResponseContainer.Result.ToString());

                ApplicationController.Instance.Restart();
            }
        }

        private void OnAchievementsReceived(PlayerAchievementsContainer playerAchievementsContainer)
        {
            NetworkLogic.Instance.Events.AchievementsReceived -= OnAchievementsReceived;

            // Error responses are ignored, which keeps the previous container and raises nothing.
            if (playerAchievementsContainer.OpResult != OperationResult.Error)
            {
                PlayerAchievementsContainer = playerAchievementsContainer;
                AchievementsReceived.SafeInvoke(playerAchievementsContainer);
            }
        }

        private void OnAchievementComplete(AchievementCompletedContainer container)
        {
            Debug.Log($"Achievement with id {container.AchievementId} is complete!");

            // Reads PlayerAchievementsContainer directly, so the repositories must have loaded
            // before a completion arrives.
            if (PlayerAchievementsContainer.PlayerAchievements.Any(a =>
                    a.AchievementId == container.AchievementId))
            {
                AddRewardsContainerToAchievementsContainer(container.RewardContainer);
            }
            else
            {
                // For an achievement the player does not hold yet, the whole list is fetched again
                // instead of patching it locally, and the reward entry is not added here.
                RequestAchievements();
            }

            // Raised in both branches and before the design-data lookup, so the popup shows even
            // when reporting is skipped.
            AchievementComplete.SafeInvoke(container.AchievementId);

            var achievementEntryContainer =
                ReferenceDataScenario.Instance.AchievmentsData.FirstOrDefault(d => d.Id == container.AchievementId);

            if (achievementEntryContainer == null)
            {
                Debug.Log("Unable to find design data for achievement with id: " + container.AchievementId);
                return;
            }

            // Daily achievements are never reported to the social network.
            if (achievementEntryContainer.Daily)
                return;

            // A value of 100 reports the achievement as fully complete.
            _achievementNetwork.ReportAchievementProgress(new SocialNetworkAchievement(
                achievementEntryContainer.Name,
                GetSocialIds(achievementEntryContainer), 100d));
        }

        /// <summary>
        /// Maps each social network to the achievement's id name for that network. A null list
        /// gives an empty dictionary. For duplicates, the first entry is kept and later ones are
        /// logged: GooglePlus "a" followed by GooglePlus "b" gives {GooglePlus: "a"}.
        /// </summary>
        private Dictionary<SocialNetworks, string> GetSocialIds(AchievementEntryContainer designData)
        {
            var result = new Dictionary<SocialNetworks, string>();

            if (designData.AchievementSocials == null)
            {
                Debug.LogErrorFormat(
                    "It appears that SocialIds are not set for the achievement {0} at the AdminPanel", designData.Name);

                return result;
            }

            foreach (var achievementSocialContainer in designData.AchievementSocials)
            {
                if (result.ContainsKey(achievementSocialContainer.SocialNetwork))
                    Debug.LogErrorFormat(
                        "Achievement {0} with id {1} has more than 1 SocialNetworkId of for SocialNetwork {2}",
                        designData.Name, designData.Id, achievementSocialContainer.SocialNetwork);
                else
                    result.Add(achievementSocialContainer.SocialNetwork, achievementSocialContainer.Name);
            }

            return result;
        }

        /// <summary>
        /// Arrays are fixed size, so the rewards are copied to a list, the new entry is appended,
        /// and a new array is written back. This relies on the setter having replaced a null array.
        /// </summary>
        private void AddRewardsContainerToAchievementsContainer(
            PlayerAchievementRewardEntryContainer container)
        {
            var rewards =
                PlayerAchievementsContainer.PlayerAchievementRewards.ToList();

            rewards.Add(container);
            PlayerAchievementsContainer.PlayerAchievementRewards = rewards.ToArray();
        }
    }
}
