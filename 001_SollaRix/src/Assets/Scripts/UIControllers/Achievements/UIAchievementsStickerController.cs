/*
 * Keeps a badge showing how many achievement rewards are waiting to be taken. Start seeds the
 * count from the manager's reward list. It does this at once, or through a one-shot
 * AchievementsReceived handler if the achievements container has not arrived yet. After that, each
 * AchievementComplete event adds one and each RewardTaken event subtracts one, and every change
 * goes through UpdateLabel. OnDestroy removes all three handlers from the manager.
 */
using Assets.Scripts.UIControllers.Achievements;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Achievements
{
    public class UIAchievementsStickerController : MonoBehaviour
    {
        [SerializeField]
        private UILabel _label;

        [SerializeField]
        private GameObject _stickerRoot;

        /// <summary>
        /// Count of completed achievements whose reward is not yet claimed; OnRewardTaken keeps it
        /// at zero or above.
        /// </summary>
        private int _notTakenRewardsAmount;

        private void Awake()
        {
            if (_label == null)
            {
                Debug.LogError("UIAchievementsSticker label reference missing", this);
                return;
            }

            if (_stickerRoot == null)
            {
                Debug.LogError("StickerRoot reference missing", this);
                return;
            }
        }

        private void Start()
        {
            // Starts with a hidden sticker until the real count is known.
            _notTakenRewardsAmount = 0;
            UpdateLabel();

            // A null container means the first achievements response has not come in, so the count
            // is set when it does; otherwise it can be read now.
            if (AchievementsManager.Instance.PlayerAchievementsContainer == null)
            {
                AchievementsManager.Instance.AchievementsReceived += OnAchievementsReceived;
            }
            else
            {
                SetInitialStickersAmount();
            }


            AchievementsManager.Instance.RewardTaken += OnRewardTaken;
            AchievementsManager.Instance.AchievementComplete += OnAchievementComplete;
        }

        private void OnDestroy()
        {
            AchievementsManager.Instance.AchievementsReceived -= OnAchievementsReceived;
            AchievementsManager.Instance.RewardTaken -= OnRewardTaken;
            AchievementsManager.Instance.AchievementComplete -= OnAchievementComplete;
        }
        
        private void OnAchievementsReceived(SollaRix.Services.Containers.Achievement.PlayerAchievementsContainer playerAchievementsContainer)
        {
            // Unsubscribes first, so later responses do not reset a count that complete and taken
            // events have since adjusted.
            AchievementsManager.Instance.AchievementsReceived -= OnAchievementsReceived;

            SetInitialStickersAmount();
        }

        private void OnAchievementComplete(int i)
        {
            _notTakenRewardsAmount++;
            UpdateLabel();
        }

        private void OnRewardTaken()
        {
            _notTakenRewardsAmount--;
            // Clamps at zero: a RewardTaken arriving while the count is 0 would give -1, which is
            // logged and reset to 0.
            if (_notTakenRewardsAmount < 0)
            {
                Debug.LogError("Not taken rewards amount is lesser than 0. Something is fucked up.");
                _notTakenRewardsAmount = 0;
            }

            UpdateLabel();
        }

        private void SetInitialStickersAmount()
        {
            // Each entry in PlayerAchievementRewards counts as one pending reward.
            _notTakenRewardsAmount = AchievementsManager.Instance.PlayerAchievementsContainer.PlayerAchievementRewards.Length;
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            // The sticker shows only for a positive count, but the label text is updated even
            // while hidden.
            _stickerRoot.SetActive(_notTakenRewardsAmount > 0);
            _label.text = _notTakenRewardsAmount.ToString();
        }
    }
}
