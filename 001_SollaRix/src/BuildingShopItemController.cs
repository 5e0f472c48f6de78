/*
 * Shop entry for a plain building. UpdateData fills the item from the buildings bin and replaces
 * the title with the catalog name when a catalog entry exists. A click first requires
 * ShopController.AcquireBuilder to succeed, then pulls the building from the bin and puts a new
 * tile on the map.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Mechanics.Bins.Quantity;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;
using SollaRix.Client.UI;
using Assets.Scripts.UIControllers;

public class BuildingShopItemController : ShopItemController
{
    protected override void UpdateData()
    {
        InitializeSimpleItem(ObjectsSequenceManager.Instance.BuildingsBin);
        var buildingEntry = ReferenceDataScenario.Instance.GetCatalogItem(Item);
        if (buildingEntry != null)
        {
            Title = buildingEntry.Name;
        }
    }

    protected override void OnItemClicked()
    {
        var itemTitle = Item;

	    // Checked before the bin is touched, so a failed builder check only shows a notification.
	    if (!ShopController.AcquireBuilder())
	    {
	        GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.NotEnoughBuilders, null);
		    return;
	    }

        var collection = SyncAssetCollections.Buildings;
        var bin = ObjectsSequenceManager.Instance.BuildingsBin;
        if (!collection.Contains(itemTitle))
        {
            Debug.LogError(itemTitle + " not found in buildings collection!");
            return;
        }

        if (bin.Pull(itemTitle))
        {
            var tileComponent = CreateTileContainer(itemTitle, collection);
            PlaceToMap(tileComponent);
            // Resources are refreshed only after a successful pull, while the section closes after
            // any pull attempt.
            ShopController.UpdateCurrentResources();
        }
        
        CloseSection();
    }
}
