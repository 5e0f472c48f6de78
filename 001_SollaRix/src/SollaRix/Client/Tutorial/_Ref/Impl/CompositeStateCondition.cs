/*
 * Reports complete only when every listed condition is complete, stopping at the first incomplete
 * one.
 */
using System.Collections.Generic;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class CompositeStateCondition : TutorialConditionBase
    {
        [SerializeField] private List<TutorialConditionBase> conditions;

        public override bool IsComplete
        {
            get { return CheckAllConditions(); }
        }

        public IList<TutorialConditionBase> Conditions { get { return conditions; } }

        private bool CheckAllConditions()
        {
            for (int i = 0; i < conditions.Count; ++i)
            {
                var condition = conditions[i];
                // Null entries are treated as satisfied, so an empty list or one holding only
                // nulls reports true.
                if (condition == null || condition.IsComplete)
                    continue;

                return false;
            }

            return true;
        }
    }
}
