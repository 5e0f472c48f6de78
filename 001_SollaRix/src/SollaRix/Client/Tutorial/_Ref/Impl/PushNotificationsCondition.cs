/*
 * Returns true on every read, independent of any game or device state.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class PushNotificationsCondition : TutorialConditionBase
    {
        public override bool IsComplete
        {
            get
            {
                return true;
            }
        }
    }
}
