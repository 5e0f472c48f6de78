/*
 * Reports complete when the player's profile state is strictly greater than the expected value;
 * with _expectedValue 2, state 3 passes and state 2 does not.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ProfileStateCondition : TutorialConditionBase
    {
        [SerializeField] private int _expectedValue;

        public override bool IsComplete
        {
            get
            {
                return PlayerIdentityScenario.Instance.Player.ProfileState > _expectedValue;
            }
        }
    }
}
