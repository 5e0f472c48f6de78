/*
 * Holds one achievement's display values for AchievementView. Identity, text, reward, tier, target
 * and availability are set once in the constructor. The view later changes IsRewardTaken, Progress
 * and RestartTime as the player claims rewards and the daily timer runs down.
 */
using System;

namespace Assets.Scripts.UIControllers.Achievments
{
    public class AchievementData
    {
        public AchievementData(int instanceId, int designId, int position, string name, string description,
            int rewardAmount, bool isDaily, bool isAvailable, int tier, int finalValue, bool isRewardTaken,
            int progress, TimeSpan restartTime)
        {
            InstanceId = instanceId;
            DesignId = designId;
            Position = position;
            Name = name;
            Description = description;
            RewardAmount = rewardAmount;
            IsDaily = isDaily;
            IsAvailable = isAvailable;
            Tier = tier;
            FinalValue = finalValue;
            IsRewardTaken = isRewardTaken;
            Progress = progress;
            RestartTime = restartTime;
        }

        public int InstanceId { get; private set; }
        /// <summary>
        /// Matched against AchievementId on reward entries when AchievementView claims a reward.
        /// </summary>
        public int DesignId { get; private set; }
        public int Position { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public int RewardAmount { get; private set; }
        public bool IsDaily { get; private set; }
        public int Tier { get; private set; }
        public int FinalValue { get; private set; }
        public bool IsAvailable { get; private set; }
        public bool IsRewardTaken { get; set; }
        public int Progress { get; set; }
        public TimeSpan RestartTime { get; set; }
        /// <summary>
        /// True only while RestartTime is positive: 90 seconds gives true, while zero or negative
        /// gives false. AchievementView uses it to show the timer and to stop ticking.
        /// </summary>
        public bool IsTodayAchievement => RestartTime.TotalSeconds > 0;
    }
}
