/*
 * Drives the city editor screen. Opening it shows the editor panel and the map, turns on edit mode
 * and wires the button and edit-controller handlers; closing it hides them and removes the list,
 * run-castle and edit-controller handlers. The shop and list buttons fill a grid with one cloned
 * button per key of the tile, trap or building asset collection. Clicking a clone places a new
 * draggable object for that key at the cell under the camera centre, through the edit controller.
 * The run-castle button is disabled while the edit controller is active, and running the castle
 * saves the camera before closing the screen.
 */
using System;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Services;
using SollaRix.Services.Containers.Raid;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SollaRix.Client.UI
{
  public sealed class CityEditor : MonoBehaviour
  {
    #region Structs

    /// <summary>
    /// ShowItemsList clones GridElement under the template's own parent, and ClearItemsList
    /// destroys every child of Grid except GridElement, so the template is expected to sit inside
    /// Grid.
    /// </summary>
    [Serializable]
    public sealed class CityEditorSectionControls
    {
      public GameObject Panel;
      public UIGrid Grid;
      public GameObject GridElement;
    }

    /// <summary>
    /// OpenScreen and the handlers use these references without null checks, so each one they touch
    /// must be assigned in the inspector.
    /// </summary>
    [Serializable]
    public sealed class CityEditorControls
    {
      public GameObject Panel;
      public UIButtonController RunCastleButtonController;
      public UIButtonController ShowTilesListButtonController;
      public UIButtonController ShowTrapsListButtonController;
      public UIButtonController ShowBuildingsListButtonController;
      public UIButtonController CloseItemsListButtonController;
      public UIButtonController DisplayShopButtonController;
      public UILabel SectionTitleLabel;
      public CityEditorSectionControls ItemsSection;
      public RaidScreen RaidScreen;
    }

    #endregion Structs

    #region Fields

    public CityEditorControls Controls;

    #endregion Fields

    #region Methods

    /// <summary>
    /// Each call adds the click and edit-controller handlers again, so it must alternate with
    /// CloseScreen; two opens in a row would run each handler twice per event. The items section
    /// starts hidden, and CityBuilderController shows its map in edit mode.
    /// </summary>
    public void OpenScreen()
    {
      Controls.Panel.SetActive(true);
      Controls.ItemsSection.Panel.SetActive(false);

      Controls.DisplayShopButtonController.Click += DisplayShopButtonOnClick;

      Controls.RunCastleButtonController.Click += RunCastleButtonOnClick;
      
      Controls.ShowTilesListButtonController.Click += ShowTilesListButtonOnClick;
      Controls.ShowTrapsListButtonController.Click += ShowTrapsListButtonOnClick;
      Controls.ShowBuildingsListButtonController.Click += ShowBuildingsListButtonOnClick;
      Controls.CloseItemsListButtonController.Click += CloseItemsListButtonOnClick;

      CityBuilderController.Instance.MapGameObject.SetActive(true);
      CityBuilderController.Instance.EditModeEnabled = true;

      EditController.Instance.Activated += EditControllerOnActivated;
      EditController.Instance.Deactivated += EditControllerOnDeactivated;
    }

    /// <summary>
    /// Camera state is restored after OpenScreen, so it is framed over the grid of the map that
    /// OpenScreen shows and centred.
    /// </summary>
    public void ReOpenScreen()
    {
      OpenScreen();
      // важно восстановить камеру после открытия, чтобы она знала размеры поля
      CameraController.Instance.RestoreCameraOverGrid();
      // вернем камеру в центра карты
      CameraController.Instance.CityBuilder.ShiftToCenter();
    }

    /// <summary>
    /// Running the castle is blocked while editing; the deactivation handler re-enables the button
    /// whatever its bool argument is.
    /// </summary>
    private void EditControllerOnActivated(EditController editController, GameMap.MapLoaders.PlayerCastle.MapContainer mapContainer)
    {
      Controls.RunCastleButtonController.Button.isEnabled = false;
    }

    private void EditControllerOnDeactivated(EditController editController, bool b)
    {
      Controls.RunCastleButtonController.Button.isEnabled = true;
    }

    /// <summary>
    /// Opening the shop hides the shop and run buttons and shows the buildings list first. It
    /// reuses that button's handler so the section title comes from the buildings button's label.
    /// </summary>
    private void DisplayShopButtonOnClick(UIButtonController uiButtonController)
    {
      Controls.ItemsSection.Panel.SetActive(true);
      Controls.DisplayShopButtonController.gameObject.SetActive(false);
      Controls.RunCastleButtonController.gameObject.SetActive(false);
      ShowBuildingsListButtonOnClick(Controls.ShowBuildingsListButtonController);
    }

    /// <summary>
    /// EditModeEnabled is not reset here; only the panels, the map and the handlers listed are
    /// affected.
    /// </summary>
    public void CloseScreen()
    {
      Controls.Panel.SetActive(false);
      Controls.ItemsSection.Panel.SetActive(false);
      Controls.RunCastleButtonController.Click -= RunCastleButtonOnClick;
      Controls.ShowTilesListButtonController.Click -= ShowTilesListButtonOnClick;
      Controls.ShowTrapsListButtonController.Click -= ShowTrapsListButtonOnClick;
      Controls.ShowBuildingsListButtonController.Click -= ShowBuildingsListButtonOnClick;
      Controls.CloseItemsListButtonController.Click -= CloseItemsListButtonOnClick;

      CityBuilderController.Instance.MapGameObject.SetActive(false);

      EditController.Instance.Activated -= EditControllerOnActivated;
      EditController.Instance.Deactivated -= EditControllerOnDeactivated;
    }

    private void RunCastleButtonOnClick(UIButtonController uiButtonController)
    {
      // Saved before the screen closes, so that RestoreCameraOverGrid can return to this framing
      // when the editor is opened again.
      CameraController.Instance.SaveCameraOverGrid();
      
      CloseScreen();
    }

    /// <summary>
    /// Handles a single raid: it reopens the editor, snaps the camera, then unsubscribes itself
    /// from RaidComplete.
    /// </summary>
    private void OnRaidComplete(TotalRaidContainer totalRaidContainer)
    {
      OpenScreen();

      // Важно. Камера должна резко переместиться на позицию castleEditor
      CameraController.Instance.RestoreCameraOverGrid();

      RaidController.Instance.RaidComplete -= OnRaidComplete;
    }

    /// <summary>
    /// In all three lists the asset collection's keys become button titles, and the clicked
    /// button's label becomes the section title. The Create handlers later look the title back up
    /// as the key.
    /// </summary>
    private void ShowTilesListButtonOnClick(UIButtonController uiButtonController)
    {
      string[] tilesTitles = SyncAssetCollections.Tiles.GetKeys();
      Controls.SectionTitleLabel.text = uiButtonController.Label.text;
      ShowItemsList(tilesTitles, CreateTile, Controls.ItemsSection);
    }

    private void ShowTrapsListButtonOnClick(UIButtonController uiButtonController)
    {
      string[] trapTitles = SyncAssetCollections.Traps.GetKeys();
      Controls.SectionTitleLabel.text = uiButtonController.Label.text;
      ShowItemsList(trapTitles, CreateTrap, Controls.ItemsSection);
    }

    private void ShowBuildingsListButtonOnClick(UIButtonController uiButtonController)
    {
      string[] buildingTitles = SyncAssetCollections.Buildings.GetKeys();
      Controls.SectionTitleLabel.text = uiButtonController.Label.text;
      ShowItemsList(buildingTitles, CreateBuilding, Controls.ItemsSection);
    }

    private void CloseItemsListButtonOnClick(UIButtonController uiButtonController)
    {
      HideItemsList(Controls.ItemsSection);
      Controls.DisplayShopButtonController.gameObject.SetActive(true);
      Controls.RunCastleButtonController.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the section from scratch. Old clones are destroyed, and the template is activated
    /// so each clone starts active, then deactivated at the end so only clones show. With three
    /// titles the grid ends with three active buttons and the hidden template. A template without
    /// UIButtonController logs an error and returns with the panel open and the template still
    /// active.
    /// </summary>
    private void ShowItemsList(string[] titles, Action<UIButtonController> clickHandler, CityEditorSectionControls controls)
    {
      ClearItemsList(controls);
      controls.Panel.SetActive(true);
      GameObject gridElement = controls.GridElement;
      gridElement.SetActive(true);

      if (gridElement.GetComponent<UIButtonController>() == null)
      {
        Debug.LogError("UIButtonController component is missing", gridElement.gameObject);
        return;
      }

      for (int index = 0, count = titles.Length; index < count; index++)
      {
        string title = titles[index];

        // Each clone is reset to the origin and unit scale; Grid.Reposition at the end lays them
        // out.
        GameObject gridElementClone = Object.Instantiate(gridElement);
        Transform gridElementCloneTransform = gridElementClone.transform;
        gridElementCloneTransform.parent = gridElement.transform.parent;
        gridElementCloneTransform.position = Vector3.zero;
        gridElementCloneTransform.localScale = Vector3.one;

        UIButtonController gridElementCloneUiButtonController =
          gridElementClone.GetComponent<UIButtonController>();
        gridElementCloneUiButtonController.Label.text = title;
        gridElementCloneUiButtonController.Button.isEnabled = true;
        // The handler receives the clone's own controller, whose label text is the asset key.
        gridElementCloneUiButtonController.Click += clickHandler;
      }

      gridElement.SetActive(false);
      controls.Grid.Reposition();
    }

    private void HideItemsList(CityEditorSectionControls controls)
    {
      ClearItemsList(controls);
      controls.Panel.SetActive(false);
    }

    /// <summary>
    /// Walks the children from last to first, so indices of children not yet visited stay valid
    /// while others are detached and destroyed. The template child is skipped.
    /// </summary>
    private static void ClearItemsList(CityEditorSectionControls controls)
    {
      Transform gridTransform = controls.Grid.transform;
      Transform gridElementTransform = controls.GridElement.transform;

      for (int index = gridTransform.childCount - 1, firstIndex = 0; index >= firstIndex; index--)
      {
        Transform childTransform = gridTransform.GetChild(index);

        if (childTransform != gridElementTransform)
        {
          childTransform.parent = null;
          childTransform.gameObject.SetActive(false);
          DestroyImmediate(childTransform.gameObject);
        }
      }
    }

    /// <summary>
    /// The trap, tile and building handlers all look the prefab up by the button label. An unknown
    /// key is logged, and nothing is placed.
    /// </summary>
    private void CreateTrap(UIButtonController controller)
    {
      string trapTitle = controller.Label.text;
      string trapName = trapTitle;
      SyncAssetCollection traps = SyncAssetCollections.Traps;
      if (!traps.Contains(trapName))
      {
        Debug.LogError(trapName + " not found in Resources/Traps");
        return;
      }
      GameObject trapGameObject = traps.GetItem(trapName).CityPrefab;
      CreateObject(trapGameObject, trapName, Controls.ItemsSection);
    }

    private void CreateTile(UIButtonController controller)
    {
      string tileTitle = controller.Label.text;
      SyncAssetCollection tiles = SyncAssetCollections.Tiles;
      if (!tiles.Contains(tileTitle))
      {
        Debug.LogError(string.Format("{0} not found in Resources/Tiles", tileTitle));
        return;
      }
      GameObject tileGameObject = tiles.GetItem(tileTitle).CityPrefab;
      CreateObject(tileGameObject, tileTitle, Controls.ItemsSection);
    }

    private void CreateBuilding(UIButtonController controller)
    {
      string buildingTitle = controller.Label.text;
      string buildingName = buildingTitle;
      SyncAssetCollection buildings = SyncAssetCollections.Buildings;

      if (!buildings.Contains(buildingName))
      {
        Debug.LogError(buildingName + " not found in Resources/Buildings/CityBuilder");
        return;
      }
      GameObject buildingGameObject = buildings.GetItem(buildingName).CityPrefab;

      CreateObject(buildingGameObject, buildingName, Controls.ItemsSection);
    }

    /// <summary>
    /// Builds a structure at the cell under the camera centre with rotation 0 and instantiates it
    /// as a draggable tile under the map transform. It then hands the tile to the edit controller,
    /// first activating the controller with the player's map if it is idle.
    /// </summary>
    private void CreateObject(GameObject prefab, string tileType, CityEditorSectionControls controls)
    {
      CityBuilderController instance = CityBuilderController.Instance;

      Structure tileStructure = new Structure();
      tileStructure.Type = tileType;
      tileStructure.Position = instance.CameraCenterCell;
      tileStructure.Rotation = 0;

      TileComponent newTileComponent = PlayerMapLoader.CreateDragableTileComponent(tileStructure, prefab);
      newTileComponent.transform.parent = GameMap.MapManager.Instance.MapTransform;

      EditController editController = EditController.Instance;

      if (!editController.Active)
      {
        editController.Activate(PlayerMapLoader.Instance.MapContainer);
      }

      editController.New(newTileComponent);

      // Если есть конфликты, то игрок вернётся выбирать объект - это неудобно и показывает,
      // что не всё в игре предусмотрено
      if (editController.HaveConflicts(newTileComponent))
      {
        ObjectsDragController.PickUp(newTileComponent);
      }

      // Selected even when it conflicts, so the new object is the one the drag controller acts on.
      ObjectsDragController.Instance.SelectedComponent = newTileComponent;

      // The controller is deactivated only when the changes are valid; otherwise it stays active
      // with the new object pending.
      if (editController.ChangesValid)
      {
        editController.Deactivate(false);
      }

      // Closes the list panel and brings back the shop and run buttons, like
      // CloseItemsListButtonOnClick except that the clones are not destroyed.
      controls.Panel.SetActive(false);
      Controls.DisplayShopButtonController.gameObject.SetActive(true);
      Controls.RunCastleButtonController.gameObject.SetActive(true);
    }

    #endregion Methods
  }
}
