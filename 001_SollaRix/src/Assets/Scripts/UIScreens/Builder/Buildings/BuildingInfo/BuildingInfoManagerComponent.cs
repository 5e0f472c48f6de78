/*
 * Keeps the building info view in step with the city builder's selection: it shows the selected
 * tile's catalog name, and for most types its level, and anchors the view to that tile. Every path
 * funnels into OnSelectedContainerChanged. Show and OnDragStopped pass the current selection,
 * while Hide and OnDragStarted pass null. Subscriptions to ObjectsDragController are made in Awake
 * and dropped in OnDestroy, so events still arrive while the component is disabled.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo
{
    public sealed class BuildingInfoManagerComponent : MonoBehaviour
    {
        public BuildingInfoViewComponent InfoView;

        private ReferenceDataScenario _referenceData;

        /// <summary>
        /// Fetches ReferenceDataScenario.Instance on first use and caches it.
        /// </summary>
        private ReferenceDataScenario ReferenceData
        {
            get
            {
                if (_referenceData == null)
                {
                    _referenceData = ReferenceDataScenario.Instance;
                }
                return _referenceData;
            }
        }

        public void Hide()
        {
            OnSelectedContainerChanged(ObjectsDragController.Instance, null);
        }

        public void Show()
        {
            var drag = ObjectsDragController.Instance;
            OnSelectedContainerChanged(drag, drag.SelectedComponent);
        }

        private void Awake()
        {
            if (InfoView == null)
            {
                Debug.LogError("InfoController reference missing!", this);
            }

            ObjectsDragController.Instance.SelectedContainerChanged += OnSelectedContainerChanged;
            ObjectsDragController.Instance.DragStarted += OnDragStarted;
            ObjectsDragController.Instance.DragStopped += OnDragStopped;
        }

        private void OnEnable()
        {
            // Enabling shows the current selection; disabling hides the view.
            Show();
        }

        private void OnDisable()
        {
            Hide();
        }

        private void OnDestroy()
        {
            ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectedContainerChanged;
            ObjectsDragController.Instance.DragStarted -= OnDragStarted;
            ObjectsDragController.Instance.DragStopped -= OnDragStopped;
        }

        private void OnDragStopped(ObjectsDragController drag, TileComponent tileComponent)
        {
            // After a drag, the view is rebuilt for whatever is selected at that point.
            OnSelectedContainerChanged(drag, drag.SelectedComponent);
        }

        private void OnDragStarted(ObjectsDragController drag, TileComponent tileComponent)
        {
            // If we start drag object, info object hides itself.
            OnSelectedContainerChanged(drag, null);
        }

        private void OnSelectedContainerChanged(ObjectsDragController drag, TileComponent tileComponent)
        {
            // Hide info view if we didn't select any building.
            if (tileComponent == null)
            {
                InfoView.Hide();
                return;
            }

            TbCatalogItemContainer catalogItem =
                ReferenceData.GetCatalogItem(tileComponent.CatalogId);

            // An unknown catalog id hides the view, but Attach below still runs.
            if (catalogItem != null)
            {
                // Water parts show only their name, without level info.
                if (catalogItem.TowerBuildingType == TbTypes.Building)
                {
                    InfoView.Show(catalogItem.Name);
                }
                else
                {
                    InfoView.Show(catalogItem.Name, catalogItem.Level);
                }
            }
            else
            {
                InfoView.Hide();
            }

            // Re-anchors to the tile on every non-null selection so the view follows it.
            InfoView.Attach(tileComponent);
        }
    }
}
