/*
 * Base for handlers that run the context panel of a selected tile. Callers set Controller and
 * TileComponent, ask CanHandle whether the handler applies, then call Handle to show its panel and
 * Cancel to tear it down. Shared actions work on TileComponent: rotate through the edit
 * controller, decide whether the upgrade window may offer an upgrade, start a paid boost, and
 * cancel an upgrade. The static versions take the tile directly and log an error on null.
 */
using SollaRix.Client.Analytics;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Bins.Quantity;
using SollaRix.Client.Mechanics.Bins.Tiles;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI.SubControllers;
using SollaRix.Services.Enums;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Containers.TowerBuildings.Catalog;

namespace SollaRix.Client.UI.ContextUI.Handlers
{
  public abstract class ContextUILogic
  {
    /// <summary>
    /// Captured from the player model when the handler is constructed.
    /// </summary>
    protected readonly IPlayerResources resources = PlayerModel.Instance.Resources;

    public ContextUIController Controller { get; set; }
    public TileComponent TileComponent { get; set; }

    /// <summary>
    /// May run before Handle, so handlers can use it to prepare state for the given tile.
    /// </summary>
    public abstract bool CanHandle(TileComponent tileComponent);
    public abstract void Handle();
    public abstract void Cancel();
    
    protected virtual void Rotate()
    {
      Rotate(TileComponent);
    }

    /// <summary>
    /// Opens the upgrade window with upgrade allowed only if the item has a next level and its
    /// bin's maximum upgrade level is above the item's level; e.g. level 2 with a bin maximum of 3
    /// allows it, and a maximum of 2 does not.
    /// </summary>
    protected virtual void Upgrade()
    {
      TbCatalogItemContainer next;
      TbCatalogItemContainer item = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
      bool isMaxLevel = (next = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId).GetNextLevel()) == null;
      if (isMaxLevel)
      {
        InfoWindow.ShowUpgrade(TileComponent, false);
        return;
      }
      // Tiles are looked up in the tiles bin by the name suffix parsed from the title, traps and
      // buildings in their own bins by title.
      TileType tileType = TileComponent.TileType;
      bool hasEnoughTilesToUpgrade = false;
      if (tileType != TileType.Building)
      {
        if (tileType != TileType.Trap)
        {
          if (tileType == TileType.Tile)
          {
            TilesBin tilesBin = ObjectsSequenceManager.Instance.TilesBin;
            string objectNameSuffix = SollaRix.Client.CityBuilder.TilesRandomizer.TileNameParser.GetObjectNameSuffix(item.Title);
            int tileMaxLevel = tilesBin.MaxUpgradeLevel(objectNameSuffix);
            hasEnoughTilesToUpgrade = tileMaxLevel > item.Level;
          }
          else
          {
            // An unhandled tile type leaves the flag false, so the window opens without an
            // upgrade.
            UnityEngine.Debug.LogError(string.Format("Unhandled TileType.{0}", tileType));
          }
        }
        else
        {
          QuantityBin trapsBin = ObjectsSequenceManager.Instance.TrapsBin;
          int trapMaxLevel = trapsBin.MaxUpgradeLevel(item.Title);
          hasEnoughTilesToUpgrade = trapMaxLevel > item.Level;
        }
      }
      else
      {
        QuantityBin buildingsBin = ObjectsSequenceManager.Instance.BuildingsBin;
        int objMaxLevel = buildingsBin.MaxUpgradeLevel(item.Title);
        hasEnoughTilesToUpgrade = objMaxLevel > item.Level;
      }
      if (hasEnoughTilesToUpgrade)
      {
        InfoWindow.ShowUpgrade(TileComponent, true);
        return;
      }
      InfoWindow.ShowUpgrade(TileComponent, false);
    }

    protected virtual void Boost()
    {
       Boost(TileComponent);
    }

    protected virtual void CancelUpgrade()
    {
      CancelUpgrade(TileComponent);
    }

    protected static void Rotate(TileComponent tileComponent)
    {
      if (tileComponent == null)
      {
        UnityEngine.Debug.LogError("tileComponent is null");
        return;
      }

      // The old rotation is saved before rotating so the edit controller can record the change
      // from it.
      byte oldRotation = tileComponent.Rotation;
      tileComponent.Rotate();

      var editController = CityBuilder.Controllers.EditController.Instance;

      // Rotating outside edit mode first enters it on the player's castle map.
      if (!editController.Active)
      {
        editController.Activate(PlayerMapLoader.Instance.MapContainer);
      }

      editController.Rotate(tileComponent, oldRotation);

      if (tileComponent.TileType == TileType.Trap)
      {
        // A trap rotation that leaves the edit valid and adds no new objects ends edit mode at
        // once and plays the rotation effect on the tile.
        if (editController.ChangesValid && !editController.AnyNewObjects())
        {
          editController.Deactivate(false);

          tileComponent.SendMessage("RaiseTileTrapRotationEffect");
        }
      }
    }

    protected static void Boost(TileComponent tileComponent)
    {
      if (tileComponent == null)
      {
        UnityEngine.Debug.LogError("tileComponent is null");
        return;
      }

      // Boosting starts the boost, takes its gem price, refreshes the player bill, plays a sound
      // and sends a crystals-spend statistic.
      int catalogId = tileComponent.CatalogId;

      var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
      // Without a catalog item nothing is started or charged.
      if (catalogItem == null)
      {
        UnityEngine.Debug.LogError("CatalogItem not found for " + tileComponent.Type, tileComponent);
        return;
      }

      BoostProcessScenario.Instance.StartBoost(catalogId, tileComponent.Id);
      // The boost box let it through for its price in gems: they are taken here, as the server takes them.
      PlayerModel.Instance.Resources.Discard(ResourceTypes.Gems, catalogItem.BoostPrice);
      PlayerIdentityScenario.Instance.UpdatePlayerBill();
      MusicManager.PlayObjectBoosted();

			// Cost is sent with no decimals, and the amount is always one boost.
			StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Crystals_spend, new System.Collections.Generic.Dictionary<string, string>
				{
					{"Item", catalogItem.Title},
					{"Cost", catalogItem.BoostPrice.ToString("F0")},
					{"Amount", "1"},
					{"Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()},
					{"TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString()},
				});
    }

    protected static void CancelUpgrade(TileComponent tileComponent)
    {
      if (tileComponent == null)
      {
        UnityEngine.Debug.LogError("tileComponent is null");
        return;
      }

      // Cancels by catalog id together with the tile id.
      BuildingProcessScenario.Instance.CancelUpgrade(tileComponent.CatalogId, tileComponent.Id);
    }
  }
}
