/*
 * Reports complete when the PvE map at the configured index has at least the expected number of
 * stars; an unknown index is logged and reported incomplete. With _expectedStarsAmount 2, a map
 * with 2 or 3 stars passes and one with 1 star does not.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class PveMapCompletedCondition : TutorialConditionBase
    {
        [SerializeField] private int _mapCompaingIndex;
        [SerializeField] private int _expectedStarsAmount;

        public override bool IsComplete
        {
            get
            {
                var map = PveMapsScenario.Instance.GetMapByIndex(_mapCompaingIndex);
                if (map == null)
                {
                    Debug.LogError("Unable to find map with Id: " + _mapCompaingIndex);
                    return false;
                }

                return map.StarsAmount >= _expectedStarsAmount;
            }
        }
    }
}
