/*
 * Shows the edit-mode panel for a tile while the edit controller is active. CanHandle first
 * decides which of the rotate and swap buttons are visible for the tile's catalog type, and it
 * does this even when it returns false. Handle shows the container and routes both buttons to the
 * shared Rotate. Cancel hides the container and detaches both buttons.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Enums.TowerBuildings;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers
{
  public sealed class EditModeUILogic : ContextUILogic
  {
    public override bool CanHandle(TileComponent tileComponent)
    {
      // Button visibility is set here as a side effect, before Handle runs.
      Initialize(tileComponent);

      return EditController.Instance.Active;
    }

    public override void Handle()
    {
      ContextUIController.EditModeControls editMode = Controller.EditMode;

      editMode.Container.gameObject.SetActive(true);

      editMode.RotateButtonController.Click += RotateButtonControllerOnClick;
      // The swap button reuses the rotate handler, so both buttons rotate the tile.
      editMode.SwapButtonController.Click += RotateButtonControllerOnClick;
    }

    private void RotateButtonControllerOnClick(UIButtonController uiButtonController)
    {
      Rotate();
    }

    public override void Cancel()
    {
      ContextUIController.EditModeControls editMode = Controller.EditMode;

      editMode.Container.gameObject.SetActive(false);

      editMode.RotateButtonController.Click -= RotateButtonControllerOnClick;
      editMode.SwapButtonController.Click -= RotateButtonControllerOnClick;
    }

    /// <summary>
    /// Picks the button set from the catalog type: traps are checked by trap kind, the listed tile
    /// and building types get rotate, and every other type gets neither button.
    /// </summary>
    private void Initialize(TileComponent tileComponent)
    {
      var catalog = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
      TbTypes tbType = catalog.TowerBuildingType;
      switch (tbType)
      {
        case TbTypes.Trap:
          {
            var trapInfo = ReferenceDataScenario.Instance.GetTrapsCatalogItem(tileComponent.CatalogId);
            TrapType trapType = trapInfo.TrapContainer.TrapType;
            ShowRotationForTrap(trapType);
          }
          break;
        case TbTypes.StraightTile:
        case TbTypes.LTurnTile:
        case TbTypes.TTurnTile:
        case TbTypes.ManaMine:
        case TbTypes.Forge:
        case TbTypes.Tavern:
        case TbTypes.Portal:
          ShowRotateButton();
          break;

        default: ShowDefault();
          break;
      }
    }

    private void ShowRotationForTrap(TrapType trapType)
    {
      // Only the listed trap kinds get the swap button; any other trap shows no button.
      switch (trapType)
      {
        case TrapType.Ballista:
        case TrapType.Discthrower:
        case TrapType.Wallmines:
        case TrapType.Floormines:
        case TrapType.Threadmill:
          ShowSwapButton();
          break;
                
        default: ShowDefault(); return;
      }
    }

    private void ShowRotateButton()
    {
      Controller.EditMode.SwapButtonController.gameObject.SetActive(false);
      Controller.EditMode.RotateButtonController.gameObject.SetActive(true);
    }

    private void ShowSwapButton()
    {
      Controller.EditMode.SwapButtonController.gameObject.SetActive(true);
      Controller.EditMode.RotateButtonController.gameObject.SetActive(false);
    }

    private void ShowDefault()
    {
      Controller.EditMode.SwapButtonController.gameObject.SetActive(false);
      Controller.EditMode.RotateButtonController.gameObject.SetActive(false);
    }
  }
}
