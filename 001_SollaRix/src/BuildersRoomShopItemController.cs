/*
 * Drives the shop entry for builder huts. UpdateData looks in the buildings bin for hut catalog
 * items with a free count and shows the first free one's price, build time and used/total count.
 * It stores that hut's title in Item. A click reads Item, pulls that hut from the bin and places a
 * new tile for it on the map.
 */
using System;
using System.Globalization;
using System.Linq;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Bins.Quantity;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

public class BuildersRoomShopItemController : ShopItemController
{
    protected override void UpdateData()
    {
        QuantityBin buildingsBin = ObjectsSequenceManager.Instance.BuildingsBin;
        bool available = false;
        TbCatalogItemContainer finalItem = null;

        var buildersRooms = ReferenceDataScenario.Instance.GetCatalogItems(TbTypes.HutBuilder).ToArray();
        // Stops at the first hut with a free count. If none is free, finalItem ends as the last
        // catalog entry and IsActive stays false.
        foreach (TbCatalogItemContainer item in buildersRooms)
        {
            int count = buildingsBin.FreeCountOf(item.Title);
            finalItem = item;
            if (count > 0)
            {
                available = true;
                break;
            }
        }
        IsActive = available;

        // Cleared first, so an empty hut catalog leaves no stale title for OnItemClicked.
        Item = string.Empty;
        if (finalItem == null)
        {
            return;
        }

        var itemsCount = buildersRooms.Length;
        var availableItemsCount = 0;
        // Counts every hut entry that still has a free count, not only the first one found above.
        foreach (TbCatalogItemContainer item in buildersRooms)
        {
            int count = buildingsBin.FreeCountOf(item.Title);
            if (count > 0)
            {
                availableItemsCount++;
            }
        }

        if (availableItemsCount > 0)
        {
            Price = finalItem.BuildPrice.ToString(CultureInfo.InvariantCulture);
            Item = finalItem.Title;
            BuildTime = finalItem.BuildTime.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "s";
            // Shows used over total: with 3 hut entries of which 1 has a free count, this gives
            // "2/3".
            Amount = String.Format("{0}/{1}", itemsCount - availableItemsCount, itemsCount);
            // The price shows the available color only when the gem balance can cover the build
            // price.
            PriceLabel.color = resources.CanDiscard(ResourceTypes.Gems, finalItem.BuildPrice)
                ? ShopController.ItemAvailableColor
                : ShopController.ItemUnavailableColor;
            ShowPrices();
        }
        else
        {
            ShowExpired();
        }
    }

    protected override void OnItemClicked()
    {
        var itemTitle = Item;

        var collection = SyncAssetCollections.Buildings;
        var bin = ObjectsSequenceManager.Instance.BuildingsBin;
        if (!collection.Contains(itemTitle))
        {
            Debug.LogError(itemTitle + " not found in buildings collection!");
            return;
        }

        // A tile is created only if Pull succeeds; resources are refreshed and the section closes
        // either way.
        if (bin.Pull(itemTitle))
        {
            var tileComponent = CreateTileContainer(itemTitle, collection);
            PlaceToMap(tileComponent);
        }
        ShopController.UpdateCurrentResources();
        CloseSection();
    }
}
