/*
 * Reports complete once the construction with the configured client id appears among finished
 * buildings or in the building progress list, so a building still under construction already
 * counts as placed.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ConstructionPlacedCondition : TutorialConditionBase
    {
        [SerializeField] private int _constructionClientId;
        public override bool IsComplete
        {
            get
            {
                return BuildingProcessScenario.Instance.Finished.Any(c => c.TowerBuildingClientId == _constructionClientId) ||
                    BuildingProcessScenario.Instance.Progress.Any(c => c.ClientId == _constructionClientId);
            }
        }
    }
}
