/*
 * Shows the common building context menu with info, rotate and upgrade buttons. CanHandle accepts
 * any tile whose catalog entry exists, with no check on building type. Handle initializes the
 * shared basic controller for the tile, activates it and subscribes three click handlers that pass
 * straight to the info window and the base Rotate and Upgrade. Cancel deactivates it and removes
 * the same handlers.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.UI.ContextUI;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Client.Network.Scenarios;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    



    public sealed class SimpleUILogic : ContextUILogic
    {
        TbTypes _currentItemType;

        /// <summary>
        /// Only the existence of a catalog entry is checked. A missing entry is logged and
        /// rejected.
        /// </summary>
        public override bool CanHandle(TileComponent tileComponent)
        {
            TbCatalogItemContainer item = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);

            if (item == null)
            {
                Debug.LogError("CatalogItem not found for " + tileComponent.Type, tileComponent);
                return false;
            }

            return true;
        }



        public override void Handle()
        {
            // CommonContextUIController

            Controller.Basic.Initialize(TileComponent);

            CommonContextUIController ui = Controller.Basic;

            ui.gameObject.SetActive(true);
            ui.InfoClick += OnInfoClick;
            ui.RotateClick += OnRotateClick;
            ui.UpgradeClick += OnUpgradeClick;

        }

        public void OnInfoClick()
        {
            InfoWindow.ShowInfo(TileComponent);
        }

        public void OnUpgradeClick()
        {
            Upgrade();
        }

        public void OnRotateClick()
        {
            Rotate();
        }

        /// <summary>
        /// Must remove exactly the three handlers Handle added; otherwise a later Handle would
        /// stack them, and each click would run its action more than once.
        /// </summary>
        public override void Cancel()
        {
            CommonContextUIController ui = Controller.Basic;

            ui.gameObject.SetActive(false);
            ui.InfoClick -= OnInfoClick;
            ui.RotateClick -= OnRotateClick;
            ui.UpgradeClick -= OnUpgradeClick;
        }
    }
}
