/*
 * Each update, compares the current selection's building type, looked up from its catalog entry in
 * the reference data, with a configured type.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.CityBuilder.Controllers;
    using SollaRix.Client.Network.Scenarios;
    using SollaRix.Services.Enums.TowerBuildings;

    using UnityEngine;

    public sealed class WaitForSelectBuildingTypeCommand : TutorialCommandBase
    {
        [SerializeField]
        private TbTypes _buildingType;

        /// <summary>
        /// When true, the command finishes once a building of _buildingType is selected. When
        /// false, it finishes once nothing is selected or the selection is of another type.
        /// </summary>
        [SerializeField]
        private bool _isSelect;

        private ObjectsDragController _objectsDragController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _objectsDragController = links.ObjectsDragController;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            var component = _objectsDragController.SelectedComponent;
            if (component == null)
            {
                if (!_isSelect)
                {
                    Status = TutorialCommandStatus.Done;
                }

                return;
            }

            var towerBuildingType = ReferenceDataScenario.Instance.GetCatalogItem(component.CatalogId).TowerBuildingType;
            // With _isSelect false, a selection whose type matches gives true == false, which is
            // false, so the command keeps waiting.
            if ((towerBuildingType == _buildingType) == _isSelect)
            {
                Status = TutorialCommandStatus.Done;
            }
        }
    }
}
