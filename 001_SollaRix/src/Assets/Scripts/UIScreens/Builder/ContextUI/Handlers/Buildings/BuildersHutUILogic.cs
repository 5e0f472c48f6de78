/*
 * Shows the builder's hut panel for a selected tile whose catalog entry is a builder's hut, and
 * hooks its info button to the info window. Handle and Cancel are a matched pair: Handle shows the
 * container and subscribes the click handler, and Cancel hides it and unsubscribes.
 */
using SollaRix.Client.UI.ContextUI.Handlers;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    public sealed class BuildersHutUILogic : ContextUILogic
    {
        public override bool CanHandle(SollaRix.Client.CityBuilder.TileComponent tileComponent)
        {
            var catalogItem = SollaRix.Client.Network.Scenarios.ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
            // A catalog id with no catalog entry is logged and rejected. This lets the
            // controller's search move on to the handlers after this one instead of failing.
            if (catalogItem == null)
            {
                UnityEngine.Debug.LogError("CatalogItem not found for " + tileComponent.Type, tileComponent);
                return false;
            }
            return catalogItem.TowerBuildingType == SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder;
        }

        public override void Handle()
        {
            Controller.BuildersHut.Container.gameObject.SetActive(true);
            // Handle must be balanced by Cancel before it runs again, or the info button gets a
            // second subscription and opens the info window twice per click.
            Controller.BuildersHut.InfoButton.Click += InfoButtonOnClick;
        }

        public override void Cancel()
        {
            Controller.BuildersHut.Container.gameObject.SetActive(false);
            Controller.BuildersHut.InfoButton.Click -= InfoButtonOnClick;
        }

        private void InfoButtonOnClick(UIButtonController uiButtonController)
        {
            SollaRix.Client.UI.GameUI.InfoWindow.ShowInfo(TileComponent);
        }
    }
}
