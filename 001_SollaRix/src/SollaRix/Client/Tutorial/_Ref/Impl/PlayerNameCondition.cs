/*
 * Reports complete once the player's login differs from the device's unique identifier under
 * ordinal comparison; equal values, or both null, report incomplete.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.Network.Scenarios;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class PlayerNameCondition : TutorialConditionBase
    {
        public override bool IsComplete
        {
            get { return !string.Equals(PlayerIdentityScenario.Instance.Player.Login, ApplicationInfoService.Provider.UniqueDeviceIdentifier); }
        }
    }
}
