/*
 * Returns true on every read, whatever the game or device state.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class PushTokenExistsCondition : TutorialConditionBase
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
