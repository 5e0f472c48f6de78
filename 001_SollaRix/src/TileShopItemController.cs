/*
 * Shop entry for tiles taken from the TilesBin. UpdateData shows built/total counts and the build
 * price when free tiles remain. Otherwise it shows a town hall upgrade prompt or marks the item as
 * expired. A click needs at least one free builder in BuildersManager. It then pulls a tile type
 * from the bin, spawns and places it on the map, refreshes resources and closes the section.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Bins.Tiles;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using static SollaRix.Client.UI.GameUI;
using UnityEngine;

public class TileShopItemController : ShopItemController
{
    protected override void UpdateData()
    {
        var tilesBin = ObjectsSequenceManager.Instance.TilesBin;
        var type = Item;

        var freeTilesCount = tilesBin.FreeCountOf(type);
        var totalTilesCount = tilesBin.TotalCountOf(type);

        var builtTilesCount = totalTilesCount - freeTilesCount;

        // Items missing from the bin are shown as "0/0" and inactive.
        if (tilesBin.Contains(type))
        {
            totalTilesCount = tilesBin.TotalCountOf(type);
            freeTilesCount = tilesBin.FreeCountOf(type);
            builtTilesCount = totalTilesCount - freeTilesCount;
        }
        else
        {
            totalTilesCount =
                freeTilesCount =
                    builtTilesCount = 0;
        }

        Amount = String.Format("{0}/{1}", builtTilesCount, totalTilesCount);
        IsActive = freeTilesCount > 0;

        if (IsActive)
        {
            ShowPrices();
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(Item);

            if (catalogItem != null)
            {
                var intVector2 = resources.CanDiscard(catalogItem.BuildPriceResourceType, catalogItem.BuildPrice);
                Price = catalogItem.BuildPrice.ToString(CultureInfo.InvariantCulture);
                BuildTime = catalogItem.BuildTime.ToUIString();
                PriceLabel.color = intVector2 ? ShopController.ItemAvailableColor : ShopController.ItemUnavailableColor;
            }
            else
            {
                Price = "-1";
                BuildTime = -1 + "s";
                Debug.LogError("Catalog item not found for " + Item, this);
            }
        }
        else
        {
            var nextTownHallLevel = tilesBin.NextTownHallLevel(Item);

            // Only a level above 0 shows the upgrade prompt. In InitializeSimpleItem, 0 counts as
            // well.
            if (nextTownHallLevel > 0)
            {
                SetTownHallLevel(nextTownHallLevel);
                ShowUpgradeTownHall();
            }
            else
            {
                ShowExpired();
            }
        }
    }

    protected override void OnItemClicked()
    {
        var buildersManager = BuildersManager.Instance;

        // Checks the manager's global free builder count directly, not the ShopController's local
        // budget.
        if (buildersManager.FreeBuildersCount < 1)
        {
            NotificationLabelComponent.Display(Assets.Scripts.UIControllers.NotificationLabelComponent.ErrorType.NotEnoughBuilders);
            return;
        }

        var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(Item);
        var tilesBin = ObjectsSequenceManager.Instance.TilesBin;

        string resultType;
        // Pull reports the concrete tile type in resultType, which can differ from Item. That type
        // is the one looked up and spawned.
        tilesBin.Pull(Item, out resultType);

        // Spawning stops with a logged error when the pulled type has no tile asset.
        var assetsCollection = SyncAssetCollections.Tiles;

        if (!assetsCollection.Contains(resultType))
        {
            Debug.LogError(resultType + " not found in tiles collections! " + catalogItem.Title);
            return;
        }

        var tileContainer = CreateTileContainer(resultType, assetsCollection);
        PlaceToMap(tileContainer);
        ShopController.UpdateCurrentResources();
        CloseSection();
    }
}
