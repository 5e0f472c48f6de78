/*
 * Fills a tile's info panel for one building id with the tile's own defence rating and the
 * castle's total rating from DefenceRatingManager. In the upgrade view, the rating gained at the
 * next level, looked up through NextLevelId, is appended to both labels.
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
    public class TileInfoWindow : IInfoWindow
    {
        public TileInfoWindowControls Controls;

        public void Show(int buildingId, bool showUpgradeInfo)
        {
            TbCatalogItemContainer container = ReferenceDataScenario.Instance.GetCatalogItem(buildingId);

            Controls.Window.gameObject.SetActive(true);
            Controls.DefenceRating.text = container.DefenceRating.ToUIString(1);
            // The total comes from DefenceRatingManager rather than from this tile's catalog
            // entry.
            Controls.TotalDefenceRating.text = DefenceRatingManager.CastleDerfenceRating.ToUIString(1);

            if (showUpgradeInfo)
            {
                TbCatalogItemContainer nextLevelItem = ReferenceDataScenario.Instance.GetCatalogItem(container.NextLevelId);
                // No next-level entry leaves both labels with only current values.
                if (nextLevelItem == null) return;

                // The same delta goes on both labels because upgrading this tile raises the castle
                // total by the tile's own gain, e.g. 2.5 now and 4.0 next appends 1.5 to each.
                float rating = nextLevelItem.DefenceRating - container.DefenceRating;
                Controls.DefenceRating.text += " + " + rating.ToUIString(1);
                Controls.TotalDefenceRating.text += " + " + rating.ToUIString(1);
            }
        }

        public void Hide()
        {
            Controls.Window.gameObject.SetActive(false);
        }
    }

    [Serializable]
    public sealed class TileInfoWindowControls
    {
        public UIWidget Window;

        public UILabel DefenceRating;

        public UILabel TotalDefenceRating;
    }
}
