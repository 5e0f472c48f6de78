/*
 * Reports complete when the object selected in the drag controller is a catalog item of the
 * configured tower building type. The controller comes from the links at initialization, so
 * IsComplete is read only after Initialize.
 */
using Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class BuildingOfTypeSelectedCondition : TutorialConditionBase
    {
        [SerializeField] private TbTypes _buildingType;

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
                // With nothing selected, the check stops at the null test and returns false
                // without a catalog lookup.
                return _objectsDragController.SelectedComponent != null &&
                       ReferenceDataScenario.Instance.GetCatalogItem(_objectsDragController.SelectedComponent.CatalogId).TowerBuildingType == _buildingType;
            }
        }
    }
}
