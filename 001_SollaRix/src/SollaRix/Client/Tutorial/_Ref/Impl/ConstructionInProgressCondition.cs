/*
 * Reports complete when a construction is absent from the building process's progress list. A
 * nonzero _constructionClientId names the construction directly. Zero falls back to the id of the
 * component selected in the drag controller, which comes from the links given at initialization.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ConstructionInProgressCondition : TutorialConditionBase
    {
        [SerializeField] private int _constructionClientId;

        private ObjectsDragController _objectsDragController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _objectsDragController = links.ObjectsDragController;
        }

        public override bool IsComplete
        {
            get
            {
                var clientId = _constructionClientId;
                if (clientId == 0)
                {
                    // With the id zero and nothing selected, the check returns false.
                    if (_objectsDragController.SelectedComponent == null)
                    {
                        return false;
                    }

                    clientId = _objectsDragController.SelectedComponent.Id;
                }

                // A construction that never appeared in the progress list also counts as complete.
                return BuildingProcessScenario.Instance.Progress.All(c => c.ClientId != clientId);
            }
        }
    }
}
