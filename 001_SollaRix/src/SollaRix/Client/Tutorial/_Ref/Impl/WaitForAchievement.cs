/*
 * Finishes once the achievement whose id equals designId is complete. On start it first checks the
 * player's existing achievement rewards, so an achievement earned earlier finishes the command at
 * once; otherwise it subscribes to AchievementComplete and waits for a matching id.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using System.Linq;

    using global::Assets.Scripts.UIControllers.Achievements;

    using SollaRix.Client.Extensions;
    using static SollaRix.Client.UI.GameUI;
    using SollaRix.Services.Containers.Achievement;

    using UnityEngine;

    public sealed class WaitForAchievement : TutorialCommandBase
    {
        [SerializeField]
        private int designId;

        private AchievementsManager _achievementsManager;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _achievementsManager = links.AchievementsManager;
        }

        protected override void OnStart()
        {
            base.OnStart();

            if (_achievementsManager.PlayerAchievementsContainer.PlayerAchievementRewards.Any(r => r.AchievementId == designId))
            {
                IsDone();
            }
            else
            {
                _achievementsManager.AchievementComplete += CallBackFunc;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            _achievementsManager.AchievementComplete -= CallBackFunc;
        }

        /// <summary>
        /// Events for other ids are ignored and leave the subscription in place.
        /// </summary>
        private void CallBackFunc(int id)
        {
            if (designId == id)
            {
                // Unsubscribes on the first match, so later completion events cannot set the
                // status again.
                _achievementsManager.AchievementComplete -= CallBackFunc;
                IsDone();
            }
        }

        private void IsDone()
        {
            Status = TutorialCommandStatus.Done;
        }
    }
}
