using System;
using SollaRix.Client.Camera;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using SollaRix.Services.IO;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.Controllers
{
    /// <summary>
    /// Selection and dragging of pieces on the player's castle. A drag follows the finger cell by
    /// cell through EditController.Move, keeping the cell the piece was grabbed at under the
    /// finger; the piece's own cell stays on the map.
    /// </summary>
    public sealed class ObjectsDragController
    {
        private static ObjectsDragController _instance;

        private TileComponent _selectedComponent;
        private TileComponent _pickedUp;
        private IntVector2 _grabOffset;
        private bool _grabbed;

        private ObjectsDragController()
        {
        }

        public static ObjectsDragController Instance
        {
            get { return _instance ?? (_instance = new ObjectsDragController()); }
        }

        public event Action<ObjectsDragController, TileComponent> SelectedContainerChanged;
        public event Action<ObjectsDragController, TileComponent> DragStarted;
        public event Action<ObjectsDragController, TileComponent> DragStopped;

        /// <summary>
        /// Asked before a tapped piece becomes selected; any handler returning false keeps the
        /// selection as it is (the tap was used for something else, e.g. a harvest).
        /// </summary>
        public event Func<TileComponent, bool> ApproveSelectionChange;

        public bool IsDragging { get; private set; }

        /// <summary>
        /// Changing it tells the pieces' state controllers and raises SelectedContainerChanged.
        /// </summary>
        public TileComponent SelectedComponent
        {
            get { return _selectedComponent; }
            set
            {
                if (_selectedComponent == value)
                {
                    return;
                }
                var previous = _selectedComponent;
                _selectedComponent = value;
                if (previous != null)
                {
                    var previousState = previous.GetComponent<TileStateController>();
                    if (previousState != null)
                    {
                        previousState.OnDeselect();
                    }
                }
                if (value != null)
                {
                    var state = value.GetComponent<TileStateController>();
                    if (state != null)
                    {
                        state.OnSelect();
                    }
                }
                SelectedContainerChanged.SafeInvoke(this, value);
            }
        }

        /// <summary>
        /// Makes the piece follow the next drag wherever the finger starts, e.g. a piece just
        /// placed on a spot where it conflicts.
        /// </summary>
        public static void PickUp(TileComponent tileComponent)
        {
            Instance.SelectedComponent = tileComponent;
            Instance._pickedUp = tileComponent;
        }

        /// <summary>
        /// The piece under a screen point, selected if every ApproveSelectionChange handler agrees;
        /// null (and nothing selected) for empty ground, null with the selection kept when a
        /// handler refuses.
        /// </summary>
        public TileComponent SeekSelectedContainer(Vector2 screenPosition)
        {
            var tileComponent = FindTileComponent(screenPosition);
            if (ApproveSelectionChange != null && tileComponent != null)
            {
                foreach (Func<TileComponent, bool> approve in ApproveSelectionChange.GetInvocationList())
                {
                    if (!approve(tileComponent))
                    {
                        return null;
                    }
                }
            }
            SelectedComponent = tileComponent;
            return tileComponent;
        }

        /// <summary>
        /// A drag starts on the selected piece, or anywhere once the piece was picked up. Road
        /// blocks, sacks and graves never move.
        /// </summary>
        public bool CanStartDrag(Vector2 screenPosition)
        {
            var selected = SelectedComponent;
            if (selected == null || IsDragging || PlayerMapLoader.Instance.MapContainer == null)
            {
                return false;
            }
            var type = selected.TileType;
            if (type != TileType.Tile && type != TileType.Trap && type != TileType.Building)
            {
                return false;
            }
            return _pickedUp == selected || FindTileComponent(screenPosition) == selected;
        }

        public void StartDrag()
        {
            var selected = SelectedComponent;
            if (selected == null)
            {
                return;
            }
            IsDragging = true;
            _grabOffset = IntVector2.Zero;
            // A picked-up piece is taken by its own cell; otherwise the first update measures
            // where the finger holds it.
            _grabbed = _pickedUp == selected;
            DragStarted.SafeInvoke(this, selected);
        }

        /// <summary>
        /// The first update fixes which cell of the piece is under the finger; later ones move the
        /// piece so that cell follows it, keeping the piece's own cell inside the map.
        /// </summary>
        public void UpdateDrag(Vector2 screenPosition)
        {
            var selected = SelectedComponent;
            var map = PlayerMapLoader.Instance.MapContainer;
            if (!IsDragging || selected == null || map == null)
            {
                return;
            }
            var camera = CameraController.Instance.SuperCamera.ActiveCamera;
            var cell = GameMath.MapPosition(GridController.Instance.ProjectToGrid(camera.ScreenPointToRay(screenPosition)));
            if (!_grabbed)
            {
                _grabOffset = selected.Position - cell;
                _grabbed = true;
            }
            var target = cell + _grabOffset;
            target.X = Math.Max(0, Math.Min(map.Size.X - 1, target.X));
            target.Z = Math.Max(0, Math.Min(map.Size.Z - 1, target.Z));
            if (target != selected.Position)
            {
                EditController.Instance.Move(selected, selected.Position, target);
            }
        }

        public void StopDrag()
        {
            _pickedUp = null;
            if (!IsDragging)
            {
                return;
            }
            IsDragging = false;
            DragStopped.SafeInvoke(this, SelectedComponent);
        }

        /// <summary>
        /// Forgets selection and drag without raising anything; listeners stay.
        /// </summary>
        public void Clear()
        {
            _selectedComponent = null;
            _pickedUp = null;
            IsDragging = false;
        }

        /// <summary>
        /// The nearest piece whose colliders the ray through the screen point hits.
        /// </summary>
        private static TileComponent FindTileComponent(Vector2 screenPosition)
        {
            var cameraController = CameraController.Instance;
            if (cameraController == null)
            {
                return null;
            }
            var ray = cameraController.SuperCamera.ActiveCamera.ScreenPointToRay(screenPosition);
            TileComponent result = null;
            var nearest = float.MaxValue;
            var hits = Physics.RaycastAll(ray);
            for (int i = 0, count = hits.Length; i < count; i++)
            {
                var hit = hits[i];
                var colliders = hit.collider != null ? hit.collider.GetComponent<TileCollidersController>() : null;
                if (colliders != null && colliders.TileComponent != null && hit.distance < nearest)
                {
                    nearest = hit.distance;
                    result = colliders.TileComponent;
                }
            }
            return result;
        }
    }
}
