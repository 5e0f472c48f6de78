/*
 * Shop entry for traps. UpdateData fills counts, price and state through InitializeSimpleItem on
 * the TrapsBin and takes the title from the catalog item name. A click spends a builder from the
 * ShopController's local budget, checks for a trap asset and pulls from the TrapsBin. It places
 * the trap only when the pull succeeds and closes the section once the asset is found.
 */
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Network.Scenarios;
using static SollaRix.Client.UI.GameUI;
using UnityEngine;

public class TrapShopItemController : ShopItemController
{
    protected override void UpdateData()
    {
        InitializeSimpleItem(ObjectsSequenceManager.Instance.TrapsBin);
        var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(Item);

        if (catalogItem != null)
        {
            Title = catalogItem.Name;
        }
    }

    protected override void OnItemClicked()
    {
        var type = Item;

        // Spends a builder from the ShopController's budget before the asset and bin checks.
        if (!ShopController.AcquireBuilder())
        {
            NotificationLabelComponent.Display(Assets.Scripts.UIControllers.NotificationLabelComponent.ErrorType.NotEnoughBuilders);
            return;
        }

        var assetsCollection = SyncAssetCollections.Traps;

        var trapsBin = ObjectsSequenceManager.Instance.TrapsBin;

        if (!assetsCollection.Contains(type))
        {
            Debug.LogError(type + " not found in traps collection!");
            return;
        }

        // Pull returns false when no trap can be taken. In that case nothing is spawned, but the
        // section still closes.
        if (trapsBin.Pull(type))
        {
            var tileContainer = CreateTileContainer(type, assetsCollection);
            PlaceToMap(tileContainer);
            ShopController.UpdateCurrentResources();
        }

        CloseSection();
    }
}
