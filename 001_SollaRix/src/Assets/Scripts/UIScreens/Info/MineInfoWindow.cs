/*
 * Fills a mine's info panel for one building id from its catalog entry. It picks one resource icon
 * from the build-price resource type, writes storage capacity and production rate, and shows or
 * hides the boost price depending on level. When upgrade info is requested, it looks up the
 * next-level entry through NextLevelId and appends each increase to the label text as " + delta".
 * Controls and ResourceIcons must be assigned before Show is called.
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
    public class MineInfoWindow : IInfoWindow
    {
        /// <summary>
        /// Level at which boost controls start to appear: the upgrade view compares with &gt;= and
        /// the plain view with &gt;.
        /// </summary>
        private const int BoostStartLevel = 3;

        public MineInfoWindowControls Controls;
        public UIResourceIconsConfig ResourceIcons;

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            TbCatalogItemContainer container = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);

            ResourceTypes resourceType = container.BuildPriceResourceType;
            // Stays empty for any resource type other than Mana or Gold, so both icons are then
            // given an empty path.
            string iconPath = string.Empty;
            switch (resourceType)
            {
                case ResourceTypes.Mana:
                    iconPath = ResourceIcons.ElixirPath;
                    break;
                case ResourceTypes.Gold:
                    iconPath = ResourceIcons.GoldPath;
                    break;
            }

            // The same icon is shown on both sprites because capacity and production are in the
            // one resource the mine is built with.
            AtlasHolder.ShowIcon(Controls.StorageCapacityIcon, iconPath);
            AtlasHolder.ShowIcon(Controls.ProductionRateIcon, iconPath);

            Controls.Window.gameObject.SetActive(true);
            Controls.StorageCapacity.text = container.ResourceCapacity.ToUIString();
            Controls.ProductionRate.text = container.ResourceProductionRate.ToUIString();

            // At level 3 the upgrade view shows the boost (3 >= 3) but the plain view hides it (3
            // > 3 is false); at level 2 both views hide it and at level 4 both show it.
            bool showBoostControls = showUpgradeInfo ? container.Level >= BoostStartLevel : container.Level > BoostStartLevel;

            if (showBoostControls)
            {
                Controls.BoostControls.gameObject.SetActive(true);
                Controls.BoostPrice.text = container.BoostPrice.ToUIString();
            }
            else
            {
                Controls.BoostControls.gameObject.SetActive(false);
            }

            if (showUpgradeInfo)
            {
                TbCatalogItemContainer nextLevelItem = ReferenceDataScenario.Instance.GetCatalogItem(container.NextLevelId);
                // With no next-level entry, the method returns here and the labels keep only the
                // current values set above.
                if (nextLevelItem == null) return;
                // Each label keeps its current value and gains the increase, e.g. capacity 1000
                // now and 1500 next appends " + " and the formatted 500.
                Controls.StorageCapacity.text += " + " + (nextLevelItem.ResourceCapacity - container.ResourceCapacity).ToUIString();
                Controls.ProductionRate.text += " + " + (nextLevelItem.ResourceProductionRate - container.ResourceProductionRate).ToUIString();

                if (showBoostControls)
                {
                    // Appended only when the boost controls are visible, so the boost label is
                    // never written while hidden.
                    Controls.BoostPrice.text += " + " + (nextLevelItem.BoostPrice - container.BoostPrice).ToUIString();
                }
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Serializable so Unity can store these scene references on the owning component and show them
    /// in the inspector.
    /// </summary>
    [Serializable]
    public sealed class MineInfoWindowControls
    {
        public UIWidget Window;

        public UILabel StorageCapacity;

        public UILabel ProductionRate;

        public UIWidget BoostControls;

        public UILabel BoostPrice;

        public UISprite StorageCapacityIcon;
        public UISprite ProductionRateIcon;
    }
}
