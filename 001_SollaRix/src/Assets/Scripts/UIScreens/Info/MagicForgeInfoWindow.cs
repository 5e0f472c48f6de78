/*
 * In upgrade mode, fills the magic forge popup with icons of the champions whose character items
 * first become available at the forge's next level; in info mode it hides the forge panel. Icons
 * are cloned from a template into a grid and reused across calls, so a smaller later list only
 * hides the extra icons instead of destroying them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Chars;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.UIScreens.Info
{

    public class MagicForgeInfoWindow : IInfoWindow
    {
        public MagicForgeInfoWindowControls Controls;

        /// <summary>
        /// Reusable icon pool; entry i shows champion i, and entries past the current champion
        /// count are hidden.
        /// </summary>
        private readonly List<UISprite> _sprites = new List<UISprite>(5);

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            Controls.Champions.SetActive(showUpgradeInfo);

            if (showUpgradeInfo)
            {
                var item = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);

                if (item == null)
                {
                    Debug.LogError("Catalog item is null");
                    return;
                }

                // A negative NextLevelId means there is no next level, so nothing is listed and
                // Window keeps its previous visibility.
                if (item.NextLevelId < 0)
                {
                    Debug.Log("Next catalog item isn't set for building with id: " + buildingId);
                    return;
                }

                Controls.Window.gameObject.SetActive(true);

                var currentUpgrades = ReferenceDataScenario.Instance.GetAvailableCharItems(buildingId);
                // Keeps the next level's character items whose CharId is absent at the current
                // level; for example, current {A, B} and next {A, B, C} leave only C.
                var newUpgrades = ReferenceDataScenario.Instance.GetAvailableCharItems(item.NextLevelId).Where(u =>
                    currentUpgrades.All(cu => cu.CharId != u.CharId)
                );

                // Turns those CharIds into champion catalog entries, whose SmallIcon fills the
                // icons below.
                var champions = ReferenceDataScenario.Instance.ChampionsCatalog
                    .Where(t => newUpgrades.Any(nu => nu.CharId == t.Id))
                    .ToList();

                // Icons are pooled and only grown; surplus sprites from an earlier, larger list
                // are hidden before the grid is laid out.
                while (_sprites.Count < champions.Count)
                {
                    var icon = Object.Instantiate(Controls.TemplateIcon);

                    // A failed clone ends the call before the extra icons are hidden or the grid
                    // is laid out.
                    if (icon == null)
                    {
                        Debug.LogError("Unable to instantiate sprite!");
                        return;
                    }

                    icon.transform.SetParent(Controls.Grid.transform, false);
                    icon.gameObject.SetActive(true);

                    _sprites.Add(icon);
                }
                for (int i = 0; i < _sprites.Count; i++)
                {
                    _sprites[i].gameObject.SetActive(i < champions.Count);
                }
                Controls.Grid.Reposition();
                for (int i = 0; i < champions.Count; i++)
                {
                    AtlasHolder.ShowIcon(_sprites[i], champions[i].SmallIcon, shouldResizeWidget: false);
                }
            }
            else
            {
                Controls.Window.gameObject.SetActive(false);
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }
    }

    [Serializable]
    public sealed class MagicForgeInfoWindowControls
    {
        public UIWidget Window;

        public UISprite TemplateIcon;
        public UIGrid Grid;

        public GameObject Champions;
    }
}
