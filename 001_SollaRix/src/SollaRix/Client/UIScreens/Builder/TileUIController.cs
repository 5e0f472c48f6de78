/*
 * Manages the selection overlay and the rotate and remove buttons for the tile selected in the
 * city builder. It listens to ObjectsDragController's drag-start, drag-stop and selection events.
 * On selection it plays a select sound, shows the buttons and anchors the widget to the tile. Drag
 * start and stop show or hide the overlay and toggle the grid lines, and drag stop plays a sound
 * for a valid or invalid placement. The buttons route rotate and delete requests through
 * EditController, activating it on the player map first when needed.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using UnityEngine;

namespace SollaRix.Client.UIScreens.Builder
{
    public class TileUIController : MonoBehaviour
    {
        /// <summary>
        /// Fixed world height given to every selection primitive, overriding whatever Y they had.
        /// </summary>
        private const float YSelection = -0.1F;

        /// <summary>
        /// Set in Awake to the last instance that woke; only this class can assign it.
        /// </summary>
        public static TileUIController Instance { get; private set; }

        /// <summary>
        /// Resolves the generator singleton on first access and caches it; a null result is looked
        /// up again on the next access.
        /// </summary>
        private SollaRix.Client.CityBuilder.GridLinesMeshGenerator GridLinesMeshGenerator
        {
            get
            {
                if (_gridLinesMeshGenerator == null)
                {
                    _gridLinesMeshGenerator = CityBuilder.GridLinesMeshGenerator.Instance;
                }

                return _gridLinesMeshGenerator;
            }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            if (RotateButtonController == null)
            {
                Debug.LogException(new MissingReferenceException("RotateButtonController"), gameObject);
            }
            else
            {
                RotateButtonController.Click += RotateButtonOnClick;
                RotateButtonController.Pressed += RotateButtonOnPressed;
            }

            // A missing remove button is expected on the PvP castle preview screen, so it is
            // reported only on other screens.
            if (RemoveButtonController == null)
            {
                if (GameLogic.Instance.GameScreen != Services.Screen.PreviewPvpCastle)
                {
                    Debug.LogException(new MissingReferenceException("RemoveButtonController"), gameObject);
                }
            }
            else
            {
                RemoveButtonController.Click += RemoveButtonOnClick;
                RemoveButtonController.Pressed += RemoveButtonOnPressed;
            }

            // These three subscriptions are removed in OnDestroy.
            ObjectsDragController.Instance.DragStarted += OnDragStarted;
            ObjectsDragController.Instance.DragStopped += OnDragStopped;
            ObjectsDragController.Instance.SelectedContainerChanged += OnSelectionChanged;

        }

        /// <summary>
        /// Outside edit mode nothing happens. Otherwise the drag controller's current selection is
        /// replayed so the overlay takes its state and color on enable.
        /// </summary>
        private void OnEnable()
        {
            if (!CityBuilderController.Instance.EditModeEnabled)
            {
                return;
            }
            ObjectsDragController dragController = ObjectsDragController.Instance;
            if (dragController.SelectedComponent != null)
            {
                OnDragContainerChanged(dragController, dragController.SelectedComponent);
            }
        }

        private void OnDestroy()
        {
            ObjectsDragController.Instance.DragStarted -= OnDragStarted;
            ObjectsDragController.Instance.DragStopped -= OnDragStopped;
            ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectionChanged;
        }

        public TileComponent SelectedComponent
        {
            get { return _selectedContainer; }
            set { _selectedContainer = value; }
        }

        /// <summary>
        /// A first pass prunes destroyed primitives in place without advancing i, e.g. [A,
        /// destroyed, B] becomes [A, B]. A second pass then tints each remaining one.
        /// </summary>
        public void SetColor(Color c)
        {
            for (int i = 0; i < _selectionPrimitives.Count; )
            {
                GameObject obj = _selectionPrimitives[i];
                if (obj == null)
                {
                    _selectionPrimitives.RemoveAt(i);
                    continue;
                }
                else
                {
                    i++;
                }
            }
            for (int i = 0; i < _selectionPrimitives.Count; i++)
            {
                GameObject obj = _selectionPrimitives[i];
                if (obj == null)
                {
                    continue;
                }
                // Accessing material gives this renderer its own material instance, so the tint
                // does not change other renderers that share the material.
                obj.GetComponent<MeshRenderer>().material.color = c;
            }
        }

        /// <summary>
        /// Picks the issue color when the selected tile has conflicts or issues and pins each
        /// primitive to YSelection. It plays the move sound once each time the dragged tile changes
        /// grid position, e.g. from (2,3) to (3,3).
        /// </summary>
        private void OnUpdate()
        {
            Color color;
            var controller = EditController.Instance;

            if (controller.HaveConflicts(SelectedComponent) || controller.HaveIssues(SelectedComponent))
            {
                color = IssuesColor;
            }
            else
            {
                color = NormalColor;
            }
            SetColor(color);

            // The count is read after SetColor has pruned destroyed primitives, so every entry
            // here is live.
            for (int i = 0, count = _selectionPrimitives.Count; i < count; ++i)
            {
                var currentSelectionComponent = _selectionPrimitives[i];
                var currentSelectionPosition = currentSelectionComponent.transform.position;
                currentSelectionPosition.y = YSelection;
                currentSelectionComponent.transform.position = currentSelectionPosition;
            }

            var tileComponentPosition = ObjectsDragController.Instance.SelectedComponent.Position;
            if (_previousPosition != tileComponentPosition)
            {
                _previousPosition = tileComponentPosition;
                Client.UI.MusicManager.PlayObjectMoveSound();
            }
        }

        /// <summary>
        /// Only hides the buttons; the overlay object itself stays as it is.
        /// </summary>
        public void Deactivate()
        {
            if (RotateButtonController != null)
            {
                RotateButtonController.gameObject.SetActive(false);
            }
            if (RemoveButtonController != null)
            {
                RemoveButtonController.gameObject.SetActive(false);
            }
        }

        private void OnSelectionChanged(ObjectsDragController dragController, TileComponent tileComponent)
        {
            if (tileComponent != null)
            {
                // Only traps, tiles and buildings play a select sound; other types play nothing.
                switch (tileComponent.TileType)
                {
                    case TileType.Trap:
                        Client.UI.MusicManager.PlayTrapSelectSound();
                        break;
                    case TileType.Tile:
                    case TileType.Building:
                        Client.UI.MusicManager.PlayBuildingSelectSound();
                        break;
                }

                if (RotateButtonController != null)
                {
                    var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
                    // A tile with no catalog entry still shows the rotate button; a catalog item
                    // shows it only if rotatable.
                    RotateButtonController.gameObject.SetActive(catalogItem == null || catalogItem.IsRotatable);
                }
                else
                {
                    Debug.LogError("RotateButtonController is null", gameObject);
                }
                if (RemoveButtonController != null)
                {
                    RemoveButtonController.gameObject.SetActive(true);
                }
                else if (GameLogic.Instance.GameScreen != Services.Screen.PreviewPvpCastle)
                {
                    Debug.LogError("RemoveButtonController is null", gameObject);
                }

                // The layout grid is enabled on every non-null selection.
                if (_grid != null)
                {
                    _grid.enabled = true;
                }

                // All four anchors target the tile's transform, so the widget follows the selected
                // tile.
                if (_widget != null)
                {
                    var transform = tileComponent.transform;

                    _widget.topAnchor.target = transform;
                    _widget.leftAnchor.target = transform;
                    _widget.bottomAnchor.target = transform;
                    _widget.rightAnchor.target = transform;
                    _widget.ResetAnchors();
                }

                // Hide the buttons for objects that are not new unless developer mode is enabled
                if (!EditController.Instance.IsNew(tileComponent) && !CityBuilderController.Instance.DeveloperModeEnabled)
                {
                    Deactivate();
                }
            }
            else
            {
                Deactivate();
            }

            // Stored last, even when null, as the container both buttons act on.
            _selectedContainer = tileComponent;
        }

        /// <summary>
        /// Does nothing outside edit mode. A non-null tile shows the overlay and records its
        /// position as the baseline for move sounds, while a null tile hides the object and clears
        /// the selection.
        /// </summary>
        private void OnDragContainerChanged(ObjectsDragController dragController, TileComponent tileComponent)
        {
            var cityBuilderController = CityBuilderController.Instance;
            if (!cityBuilderController.EditModeEnabled)
            {
                return;
            }
            var controller = EditController.Instance;
            var color = controller.HaveIssues(tileComponent) || controller.HaveConflicts(tileComponent) ? IssuesColor : NormalColor;

            if (tileComponent != null)
            {
                gameObject.SetActive(true);
                SelectedComponent = tileComponent;
                _previousPosition = tileComponent.Position;
                SetColor(color);
            }
            else
            {
                // Unity's overloaded equality makes these checks true once this component or its
                // object has been destroyed.
                if (this == null || gameObject == null)
                {
                    return;
                }
                gameObject.SetActive(false);
                SelectedComponent = null;
            }
        }

        private void OnDragStarted(ObjectsDragController dragController, TileComponent tileComponent)
        {
            OnDragContainerChanged(dragController, tileComponent);

            if (GameConst.Instance.ShowGridOnlyOnDrag)
            {
                // With ShowGridOnlyOnDrag, grid lines appear only during a drag; OnDragStopped
                // hides them again.
                GridLinesMeshGenerator.Instance.GetComponent<Renderer>().enabled = true;
            }
        }

        private void OnDragStopped(ObjectsDragController dragController, TileComponent tileComponent)
        {
            if (tileComponent != null)
            {
                // An invalid placement gets the wrong-placement sound for any tile type. Otherwise
                // the sound depends on the type, and other types play nothing.
                if (EditController.Instance.HaveConflicts(tileComponent) || EditController.Instance.HaveIssues(tileComponent))
                {
                    Client.UI.MusicManager.PlayObjectSetWrongSound();
                }
                else
                {
                    switch (tileComponent.TileType)
                    {
                        case TileType.Trap:
                            Client.UI.MusicManager.PlayTrapSetSound();
                            break;
                        case TileType.Tile:
                        case TileType.Building:
                            Client.UI.MusicManager.PlayBuidingSetSound();
                            break;
                    }
                }
            }

            // The grid is hidden even when the stopped drag carried no tile.
            if (GameConst.Instance.ShowGridOnlyOnDrag)
            {
                var gridRenderer = GridLinesMeshGenerator.Renderer;
                if (gridRenderer != null)
                {
                    gridRenderer.enabled = false;
                }
                else
                {
                    Debug.LogError("GridLinesMeshGenerator renederer is null", this);
                }
            }
        }

        /// <summary>
        /// Detaches the selected tile from its parent and deletes it through EditController, then
        /// stops the drag and clears the drag controller's selection.
        /// </summary>
        private void RemoveButtonOnClick(UIButtonController uiButtonController)
        {
            GameUI.OnUIActivated();
            if (_selectedContainer == null)
            {
                return;
            }

            _selectedContainer.transform.parent = null;

            var controller = EditController.Instance;

            // EditController is activated on the player castle map container first if it is not
            // already active.
            if (!controller.Active)
            {
                controller.Activate(Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.MapContainer);
            }

            controller.Delete(_selectedContainer);

            // Don't care where to move the object becase it's going to be deleted
            ObjectsDragController.Instance.StopDrag();
            ObjectsDragController.Instance.SelectedComponent = null;
        }

        /// <summary>
        /// Press events only notify GameUI; the action itself happens on click.
        /// </summary>
        private void RemoveButtonOnPressed(UIButtonController uiButtonController, bool pressed)
        {
            if (pressed)
            {
                GameUI.OnUIActivated();
            }
        }

        private void RotateButtonOnClick(UIButtonController uiButtonController)
        {
            GameUI.OnUIActivated();
            if (_selectedContainer == null)
            {
                return;
            }

            // The rotation is read before Rotate, so EditController receives both the rotated tile
            // and its previous rotation.
            var oldRotation = SelectedComponent.Rotation;
            SelectedComponent.Rotate();
            var controller = EditController.Instance;
            if (!controller.Active)
            {
                controller.Activate(Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.MapContainer);
            }
            controller.Rotate(SelectedComponent, oldRotation);
        }

        private void RotateButtonOnPressed(UIButtonController uiButtonController, bool pressed)
        {
            if (pressed)
            {
                GameUI.OnUIActivated();
            }
        }

        /// <summary>
        /// Either button may be left unassigned; the code checks for null before each use.
        /// </summary>
        public UIButtonController RotateButtonController;
        public UIButtonController RemoveButtonController;
		
        /// <summary>
        /// Tint for a valid placement; IssuesColor is used when EditController reports conflicts or
        /// issues.
        /// </summary>
        public Color NormalColor = Color.gray;
        public Color IssuesColor = Color.red;

        /// <summary>
        /// Tinted and repositioned by SetColor and OnUpdate; SetColor prunes destroyed entries.
        /// </summary>
        readonly List<GameObject> _selectionPrimitives = new List<GameObject>();
		
        private TileComponent _selectedContainer;

        /// <summary>
        /// Last grid position seen for the dragged tile, compared in OnUpdate to trigger the move
        /// sound.
        /// </summary>
        private Services.IntVector2 _previousPosition;

        [SerializeField]
        private UIGrid _grid;

        /// <summary>
        /// Retargeted to each newly selected tile in OnSelectionChanged.
        /// </summary>
        [SerializeField]
        private UIWidget _widget;

        private CityBuilder.GridLinesMeshGenerator _gridLinesMeshGenerator;
    }
}
