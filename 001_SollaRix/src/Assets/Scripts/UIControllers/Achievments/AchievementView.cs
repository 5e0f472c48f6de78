/*
 * Draws one achievement row and lets the player claim its reward. SetData fills in the texts,
 * daily styling and timer, stores the data and calls UpdateProgress. UpdateProgress chooses which
 * of the four bottom panels is visible (coming soon, progress, reward or complete) and how many
 * tier toggles are checked. FixedUpdate counts the daily timer down and writes it back into Data.
 * A reward click finds the matching reward entry in AchievementsManager, sends TakeReward, adds
 * gems locally, marks the reward as taken and raises RewardTaken. SetData must run before
 * FixedUpdate or a click reads Data.
 */
using System;
using System.Linq;
using Assets.Scripts.UIControllers.Achievements;
using Assets.Scripts.UIScreens;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Achievments
{
    public class AchievementView : MonoBehaviour
    {
        [SerializeField] private GameObject _dailyPanel;
        [SerializeField] private ToggleControl[] _tierInfographics;
        [SerializeField] private GameObject _bottomComplete;
        [SerializeField] private GameObject _bottomProgress;
        [SerializeField] private GameObject _bottomReward;
        [SerializeField] private GameObject _bottomComingSoon;
        [SerializeField] private UISprite _normalBackground;
        [SerializeField] private UISprite _dailyBackground;
        [SerializeField] private UILabel _remainingTime;
        [SerializeField] private UILabel _rewardAmountSmall;
        [SerializeField] private UILabel _rewardAmountBig;
        [SerializeField] private UILabel _title;
        [SerializeField] private UILabel _description;
        [SerializeField] private UIProgressBar _progressBar;
        [SerializeField] private UIButtonController _uiButtonController;
        [SerializeField] private UILabel _progressBarLabel;
        /// <summary>
        /// Receives the progress as {0} and the final value as {1}; a format such as "{0}/{1}" with
        /// 3 and 10 gives "3/10".
        /// </summary>
        [SerializeField] private string _progressBarLabelFormat;
        [SerializeField] private GameObject _timerContainer;
        /// <summary>
        /// Seconds left on the daily timer, kept as a double so fractional fixed steps add up;
        /// seeded by SetData.
        /// </summary>
        private double _remainingTimeAmount;

        public event Action<AchievementView> RewardTaken;

        /// <summary>
        /// Searches the reward panel for a child named "RewardButton" each time it is read.
        /// </summary>
        public GameObject RewardTransform => _bottomReward.transform.FindChild("RewardButton").gameObject;

        public AchievementData Data { get; private set; }

        /// <summary>
        /// Checks references in order and stops at the first missing one, in which case the click
        /// handler is never attached and the row cannot claim.
        /// </summary>
        private void Awake()
        {
            if (_dailyPanel == null)
            {
                Debug.LogError("DailyPanel reference missing");
                return;
            }

            if (_tierInfographics == null)
            {
                Debug.LogError("TierInfographics reference missing");
                return;
            }

            if (_bottomProgress == null)
            {
                Debug.LogError("RewardSmall reference missing");
                return;
            }

            if (_bottomReward == null)
            {
                Debug.LogError("RewardBig reference missing");
                return;
            }

            if (_bottomComingSoon == null)
            {
                Debug.LogError("ComingSoon reference missing");
                return;
            }

            if (_rewardAmountSmall == null)
            {
                Debug.LogError("RewardAmountSmall reference missing");
                return;
            }

            if (_rewardAmountBig == null)
            {
                Debug.LogError("RewardAmountBig reference missing");
                return;
            }

            if (_progressBar == null)
            {
                Debug.LogError("ProgressBar reference missing");
                return;
            }

            if (_title == null)
            {
                Debug.LogError("Title reference missing");
                return;
            }

            if (_description == null)
            {
                Debug.LogError("Description reference missing");
                return;
            }

            if (_uiButtonController == null)
            {
                Debug.LogError("ButtonController reference missing");
                return;
            }

            if (_progressBarLabel == null)
            {
                Debug.LogError("FinalProgressValue reference missing");
                return;
            }

            if (_timerContainer == null)
            {
                Debug.LogError("TimerContainer reference missing");
                return;
            }

            _uiButtonController.Click += OnRewardClick;
        }

        /// <summary>
        /// Ticks only for daily achievements with time left. With 0.02-second steps, 60 seconds
        /// reach zero after 3000 steps; RestartTime then stops being positive, so the ticking ends
        /// once the timer is hidden.
        /// </summary>
        private void FixedUpdate()
        {
            if (Data.IsDaily && Data.IsTodayAchievement)
            {
                _remainingTimeAmount -= Time.fixedDeltaTime;
                Data.RestartTime = TimeSpan.FromSeconds(_remainingTimeAmount);
                _remainingTime.text = Data.RestartTime.ToUIString();

                if (_remainingTimeAmount <= 0)
                {
                    _timerContainer.SetActive(false);
                }
            }
        }

        private void OnDestroy()
        {
            _uiButtonController.Click -= OnRewardClick;
            RewardTaken = null;
        }

        private void OnRewardClick(UIButtonController uiButtonController)
        {
            Debug.Log($"Trying to receive {Data.RewardAmount} gems as a reward for achievment {Data.Name}");

            // Reward entries are matched by the design id, while the server request uses the
            // reward entry's own Id.
            var reward =
                AchievementsManager.Instance.PlayerAchievementsContainer.PlayerAchievementRewards.FirstOrDefault(
                    d => d.AchievementId == Data.DesignId);

            if (reward == null)
            {
                Debug.LogErrorFormat("Unable to find reward for achievement [design id: {0}, name: {1}]",
                    Data.DesignId, Data.Name);
                return;
            }

            AchievementsManager.Instance.TakeReward(reward.Id);
            // Gems are added locally straight away; a failed server response leads to a restart
            // through the manager's handler.
            PlayerModel.Instance.Resources.Add(ResourceTypes.Gems, Data.RewardAmount);
            PlayerIdentityScenario.Instance.UpdatePlayerBill();
            Data.IsRewardTaken = true;
            // Only listeners are notified; the bottom panels are not changed here.
            RewardTaken.SafeInvoke(this);
        }

        public void SetData(AchievementData data)
        {
            if (data.IsDaily)
            {
                _dailyPanel.SetActive(true);
                _dailyBackground.gameObject.SetActive(true);
                _normalBackground.gameObject.SetActive(false);
                // The countdown is seeded only for daily rows, and FixedUpdate ignores non-daily
                // rows.
                _remainingTimeAmount = data.RestartTime.TotalSeconds;
                _remainingTime.text = data.RestartTime.ToUIString();
            }
            else
            {
                _dailyPanel.SetActive(false);
                _dailyBackground.gameObject.SetActive(false);
                _normalBackground.gameObject.SetActive(true);
            }

            _title.text = data.Name;
            _description.text = data.Description;
            // Progress is cast to float before dividing, so 3 of 10 gives 0.3 rather than integer
            // 0.
            _progressBar.value = (float)data.Progress / data.FinalValue;
            _progressBarLabel.text = string.Format(_progressBarLabelFormat, data.Progress, data.FinalValue);
            _rewardAmountBig.text = _rewardAmountSmall.text = data.RewardAmount.ToString();
            // The timer is shown for any row whose RestartTime is positive, daily or not.
            _timerContainer.SetActive(data.IsTodayAchievement);
            // Stored before UpdateProgress, which reads Data rather than the parameter.
            Data = data;

            UpdateProgress(data.Progress);
        }

        /// <summary>
        /// Refreshes the bar and label from newProgress, then picks the bottom panel and tier
        /// toggles from availability and completion.
        /// </summary>
        public void UpdateProgress(int newProgress)
        {
            _progressBar.value = (float)newProgress / Data.FinalValue;
            Data.Progress = newProgress;
            _progressBarLabel.text = string.Format(_progressBarLabelFormat, Data.Progress, Data.FinalValue);

            // An unavailable achievement shows only "coming soon" and checks every tier toggle.
            if (!Data.IsAvailable)
            {
                _bottomComingSoon.SetActive(true);
                _bottomProgress.SetActive(false);
                _bottomReward.SetActive(false);
                _bottomComplete.SetActive(false);

                foreach (var toggleControl in _tierInfographics)
                {
                    toggleControl.Checked = true;
                }
            }
            else
            {
                // While unfinished, the current tier is not counted, so Tier 3 checks only indices
                // 0 and 1. Once finished, all Tier toggles are checked, and the reward or complete
                // panel shows depending on IsRewardTaken.
                if (Data.Progress < Data.FinalValue)
                {
                    _bottomComingSoon.SetActive(false);
                    _bottomProgress.SetActive(true);
                    _bottomReward.SetActive(false);
                    _bottomComplete.SetActive(false);

                    for (var i = 0; i < _tierInfographics.Length; i++)
                        _tierInfographics[i].Checked = Data.Tier - 1 > i;
                }
                else
                {
                    _bottomComingSoon.SetActive(false);
                    _bottomProgress.SetActive(false);
                    _bottomReward.SetActive(!Data.IsRewardTaken);
                    _bottomComplete.SetActive(Data.IsRewardTaken);

                    for (var i = 0; i < _tierInfographics.Length; i++)
                        _tierInfographics[i].Checked = Data.Tier > i;
                }
            }
        }

        /// <summary>
        /// Forces progress to the target and shows the reward panel whatever IsRewardTaken holds;
        /// only the label is refreshed, not the bar's value.
        /// </summary>
        public void UnlockRewardButton()
        {
            Data.Progress = Data.FinalValue;
            _progressBarLabel.text = string.Format(_progressBarLabelFormat, Data.Progress, Data.FinalValue);

            for (var i = 0; i < _tierInfographics.Length; i++)
                _tierInfographics[i].Checked = Data.Tier > i;

            _bottomProgress.SetActive(false);
            _bottomComingSoon.SetActive(false);
            _bottomReward.SetActive(true);
            _bottomComplete.SetActive(false);
        }

        /// <summary>
        /// Shows only the complete panel; Data and the tier toggles are left as they are.
        /// </summary>
        public void MarkAsComplete()
        {
            _bottomProgress.SetActive(false);
            _bottomReward.SetActive(false);
            _bottomComingSoon.SetActive(false);
            _bottomComplete.SetActive(true);
        }
    }
}
