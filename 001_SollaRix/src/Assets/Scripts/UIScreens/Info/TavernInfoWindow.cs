/*
 * Fills a tavern's info panel for one building id: boost price by level, and in the upgrade view
 * the champions that the next level adds. Champion lookup compares the character lists available
 * at the current and next levels, keeps only the new ones, and turns on the matching child icons
 * under the champions container by type name. Show sets the champions section's visibility on
 * every path, and Hide only deactivates the window.
 */
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using Assets.Scripts.Client.Mechanics.DefenceRating;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SollaRix.Services.Containers.References.Chars;

namespace Assets.Scripts.UIScreens.Info
{
    public class TavernInfoWindow : IInfoWindow
    {
        /// <summary>
        /// Same threshold rule as the mine window: &gt;= in the upgrade view, &gt; otherwise.
        /// </summary>
        private const int BoostStartLevel = 3;

        public TavernInfoWindowControls Controls;

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            TbCatalogItemContainer container = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);
            
            Controls.Window.gameObject.SetActive(true);
            // Set early so the section's state follows the view mode even though each later branch
            // sets it again.
            Controls.Champions.gameObject.SetActive(showUpgradeInfo);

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
                // No next level means no new champions, so the section is hidden; the boost label
                // then keeps only the current price.
                if (nextLevelItem == null)
                {
                    Controls.Champions.gameObject.SetActive(false);
                    return;
                }

                if (showBoostControls)
                {
                    Controls.BoostPrice.text += " + " + (nextLevelItem.BoostPrice - container.BoostPrice).ToUIString();
                }

                Controls.Champions.gameObject.SetActive(true);
                // Passes this building's id and the next level's id so the list contains only
                // champions gained by upgrading.
                IEnumerable<TowerBuildingCharItemContainer> champions = GetCharItems(buildingId, container.NextLevelId);

                ShowChampionIcons(champions);
            }
            else
            {
                Controls.Champions.gameObject.SetActive(false);
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts from a copy of the next-level list and removes each entry whose CharId also
        /// appears at the current level. E.g. current {A, B} and next {A, B, C} returns {C}. The
        /// copy lets entries be removed while the loops walk the original lists.
        /// </summary>
        private IEnumerable<TowerBuildingCharItemContainer> GetCharItems(int currentLevelTavernId, int nextLevelTavernId)
        {
            List<TowerBuildingCharItemContainer> currentLevelChars =
                ReferenceDataScenario.Instance.GetAvailableCharItems(currentLevelTavernId);

            List<TowerBuildingCharItemContainer> chars =
                ReferenceDataScenario.Instance.GetAvailableCharItems(nextLevelTavernId);

            var result = new List<TowerBuildingCharItemContainer>(chars);

            foreach (TowerBuildingCharItemContainer currentLevelChar in currentLevelChars)
            {
                foreach (TowerBuildingCharItemContainer nextLevelChar in chars)
                {
                    if (currentLevelChar.CharId == nextLevelChar.CharId)
                    {
                        result.Remove(nextLevelChar);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Hides every child icon first so icons from an earlier Show do not stay visible, then
        /// activates one child per champion.
        /// </summary>
        private void ShowChampionIcons(IEnumerable<TowerBuildingCharItemContainer> champions)
        {
            Transform t = Controls.ChampoinsIcons.transform;
            for (int i = 0, count = t.childCount; i < count; i++)
            {
                t.GetChild(i).gameObject.SetActive(false);
            }

            foreach (TowerBuildingCharItemContainer champion in champions)
            {
                // The champion's catalog Type string must equal a child object's name for its icon
                // to be found.
                string championType = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(champion.CharId).Type;

                Transform icon = t.FindChild(championType);
                // A type with no matching child is skipped and shows no icon.
                if (icon != null)
                {
                    icon.gameObject.SetActive(true);
                }
            }
        }
    }

    [Serializable]
    public sealed class TavernInfoWindowControls
    {
        public UIWidget Window;

        public UIWidget BoostControls;

        public UILabel BoostPrice;

        public UIWidget Champions;

        public GameObject ChampoinsIcons;
    }
}
