/*
 * Fills a storage building's info panel for one building id with its resource icon and storage
 * capacity from the catalog entry. When upgrade info is requested, the next-level entry is looked
 * up through NextLevelId and the capacity increase is appended as " + delta". Unlike the mine
 * window, there are no boost controls.
 */
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using Assets.Scripts.Client.Mechanics.DefenceRating;
using System;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Info
{
    public class StorageInfoWindow : IInfoWindow
    {
        public StorageInfoWindowControls Controls;
        public UIResourceIconsConfig ResourceIcons;

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            TbCatalogItemContainer container = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);

            ResourceTypes resourceType = container.BuildPriceResourceType;

            // For a resource type other than Mana or Gold no icon call is made, so the sprite
            // keeps whatever it showed before.
            switch (resourceType)
            {
                case ResourceTypes.Mana:
                    AtlasHolder.ShowIcon(Controls.ResourceIcon, ResourceIcons.ElixirPath);
                    break;
                case ResourceTypes.Gold:
                    AtlasHolder.ShowIcon(Controls.ResourceIcon, ResourceIcons.GoldPath);
                    break;
            }

            Controls.Window.gameObject.SetActive(true);
            Controls.StorageCapacity.text = container.ResourceCapacity.ToUIString();

            if (showUpgradeInfo)
            {
                TbCatalogItemContainer nextLevelItem = ReferenceDataScenario.Instance.GetCatalogItem(container.NextLevelId);
                // No next-level entry leaves only the current capacity in the label.
                if (nextLevelItem == null) return;
                // E.g. capacity 2000 now and 3000 next appends " + " and the formatted 1000.
                Controls.StorageCapacity.text += " + " + (nextLevelItem.ResourceCapacity - container.ResourceCapacity).ToUIString();
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }
    }

    [Serializable]
    public sealed class StorageInfoWindowControls
    {
        public UIWidget Window;

        public UILabel StorageCapacity;

        public UISprite ResourceIcon;
    }
}
