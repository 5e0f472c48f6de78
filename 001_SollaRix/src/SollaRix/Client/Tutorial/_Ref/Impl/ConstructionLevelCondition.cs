/*
 * Reports complete when a construction has reached the expected catalog level. The construction is
 * looked up by client id, first among finished buildings and then among those in progress. A
 * finished entry takes its level from the catalog item of its server id, and an in-progress one
 * from that of its tower building id.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ConstructionLevelCondition : TutorialConditionBase
    {
        [SerializeField] private int _constructionClientId;
        [SerializeField] private int _expectedLevel;
        [SerializeField] private bool _exactLevel;

        public override bool IsComplete
        {
            get
            {
                var currentLevel = 0;
                var finished = BuildingProcessScenario.Instance.Finished.FirstOrDefault(c => c.TowerBuildingClientId == _constructionClientId);
                if (finished == null)
                {
                    var inProgress = BuildingProcessScenario.Instance.Progress.FirstOrDefault(c => c.ClientId == _constructionClientId);
                    if (inProgress == null)
                    {
                        // A construction found in neither list is logged and reported incomplete.
                        Debug.LogErrorFormat("Construction with Id {0} is missing", _constructionClientId);
                        return false;
                    }

                    currentLevel = ReferenceDataScenario.Instance.GetCatalogItem(inProgress.TowerBuildingId).Level;
                }
                else
                {
                    currentLevel = ReferenceDataScenario.Instance.GetCatalogItem(finished.TowerBuildingServerId).Level;
                }

                // With _expectedLevel 3, level 3 always passes, level 4 passes only when
                // _exactLevel is false, and level 2 never passes.
                return currentLevel == _expectedLevel ||
                       (!_exactLevel && currentLevel > _expectedLevel);
            }
        }
    }
}
