/*
 * Returns the serialized flag unchanged, so a fixed true or false can be set in the editor.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class EmptyStateCondition : TutorialConditionBase
    {
        [SerializeField] private bool condition;

        public override bool IsComplete
        {
            get
            {
                return condition;
            }
        }
    }
}
