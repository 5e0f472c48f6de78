/*
 * Reuses the press-a-collider flow but targets the reward object of one achievement. The marker
 * hash points at the achievements view, which is resolved once during initialization. When the
 * command starts, GetTarget asks that view for the reward object of designId.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using global::Assets.Scripts.UIControllers.Achievments;
    using SollaRix.Client.Tutorial._Ref;

    using UnityEngine;

    public sealed class WaitRewardToPressCommand : WaitColliderToPressCommand
    {
        [SerializeField]
        private int designId;

        private AchievementsViewController achievementsViewController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            achievementsViewController =
                GetMarkerTarget(links.Markers, _targetHash)
                    .GetComponent<AchievementsViewController>();
        }

        protected override GameObject GetTarget()
        {
            return achievementsViewController.GetRewardObject(designId);
        }
    }
}
