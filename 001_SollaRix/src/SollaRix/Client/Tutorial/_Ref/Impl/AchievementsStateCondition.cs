/*
 * Reports complete when no reward entry in the player's achievement container carries the
 * configured _designId, so an empty reward list also counts as complete.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using Assets.Scripts.UIControllers.Achievements;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class AchievementsStateCondition : TutorialConditionBase
    {
        [UnityEngine.SerializeField] private int _designId;

        public override bool IsComplete
        {
            get
            {
                return AchievementsManager.Instance.PlayerAchievementsContainer.PlayerAchievementRewards.All(r => r.AchievementId != _designId);
            }
        }
    }
}
