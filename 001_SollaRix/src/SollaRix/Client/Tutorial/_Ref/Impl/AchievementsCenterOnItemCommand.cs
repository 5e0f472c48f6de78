/*
 * Scrolls the achievements view to one achievement and can point the tutorial arrow at that
 * achievement's reward. Initialize takes GameLogic and the tutorial screen from the links and
 * finds the view through the target marker hash. Start runs a coroutine on GameLogic that waits
 * one frame, centers the view, and then either shows or hides the arrow. The coroutine sets Done
 * even when the view was not found.
 */
using Assets.Scripts.Client.Tutorial.UI;
using Assets.Scripts.UIControllers.Achievments;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Tutorial.Data.Tools;
using SollaRix.Client.Tutorial.UI;
using SollaRix.UIScreens.Builder.Buildings;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;
using SollaRix.Client.GameMap.MapLoaders;
using System.Collections;
using System.Linq;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Character;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class AchievementsCenterOnItemCommand : TutorialCommandBase
    {
        #region Serialized data

        [SerializeField] private int achievementDesignId;

        [SerializeField, TooltipAttribute("Target object tutorial hash"), TutorialMarkerHash] private string _targetHash;
        [SerializeField] private bool showBouncingArrowOnReward;
        /// <summary>
        /// With _toPosition, it sets a vertical bounce in the arrow's local space; for example 0
        /// and 20 move it up and down by 20 units.
        /// </summary>
        [SerializeField, TooltipAttribute("y local coordinate for arrow to move from")] private float _fromPosition;
        [SerializeField, TooltipAttribute("y local coordinate for arrow to move to")] private float _toPosition;
        [SerializeField, TooltipAttribute("arrow angle")] private float angle;

        #endregion

        #region Private data

        private GameLogic gameLogic;
        private AchievementsViewController achievementsViewController;
        private ITutorialScreenController tutorialScreen;

        #endregion

        private System.Collections.IEnumerator CenterOnItem()
        {
            // waiting a frame to get achievements view inited
            yield return null;
            if (achievementsViewController != null)
            {
                achievementsViewController.CenterOnItem(achievementDesignId);

                if (showBouncingArrowOnReward)
                {
                    // Only y is set, so the arrow bounces straight up and down over the reward
                    // object.
                    Vector3 fromLocal = new Vector3(0, _fromPosition, 0);
                    Vector3 toLocal = new Vector3(0, _toPosition, 0);
                    tutorialScreen.SetArrowToObject(achievementsViewController.GetRewardObject(achievementDesignId),
                        fromLocal, toLocal, angle);
                }
                else
                {
                    // Hiding when no arrow is requested means an arrow shown by an earlier step
                    // does not stay on screen.
                    tutorialScreen.HideArrow();
                }
            }
            // The reference is cleared after one run, so starting again without a new initialize
            // skips centering and the arrow but still ends Done.
            achievementsViewController = null;
            Status = TutorialCommandStatus.Done;
        }

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            gameLogic = links.GameLogic;
            tutorialScreen = links.TutorialScreen;
            // The view is found once, at initialize; if the target has no
            // AchievementsViewController this only logs, and the coroutine later skips its work.
            achievementsViewController = GetMarkerTarget(links.Markers, _targetHash).GetComponent<AchievementsViewController>();
            if (achievementsViewController == null)
            {
                Debug.LogError("Wrong target param! must be AchievementsViewController");
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Status becomes Done only when the coroutine finishes, one frame after start at the
            // earliest.
            gameLogic.StartCoroutine(this.CenterOnItem());
        }
    }
}
