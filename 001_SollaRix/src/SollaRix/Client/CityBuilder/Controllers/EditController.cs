using System;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder.Controllers.Edit.PlacementRulesValidation;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.IO;
using Object = UnityEngine.Object;

namespace SollaRix.Client.CityBuilder.Controllers
{
    /// <summary>
    /// The edit session of the player's castle. Activate opens it on a map container; New, Move,
    /// Rotate and Delete change the map at once and record an edit action; Deactivate(false)
    /// applies the session (each recorded action goes out through ProcessEditAction, then
    /// Deactivated), Deactivate(true) undoes every action in reverse order.
    /// Placement rules: a piece conflicts when a cell it covers holds a piece it may not share
    /// the cell with (roads and buildings stand alone, a trap shares only with a road); it has an
    /// issue when part of it lies outside the map or a trap stands off the road.
    /// </summary>
    public sealed class EditController
    {
        private static EditController _instance;

        private readonly List<EditActionBase> _editActions = new List<EditActionBase>();

        private EditController()
        {
        }

        public static EditController Instance
        {
            get { return _instance ?? (_instance = new EditController()); }
        }

        #region Events

        public event Action<EditController, MapContainer> Activated;

        /// <summary>
        /// The flag tells whether the session was reverted.
        /// </summary>
        public event Action<EditController, bool> Deactivated;

        /// <summary>
        /// Raised for each recorded action when the session is applied, oldest first.
        /// </summary>
        public event Action<EditActionBase> ProcessEditAction;

        /// <summary>
        /// Raised after every change with the current ChangesValid.
        /// </summary>
        public event Action<bool> ValidateChanges;

        /// <summary>
        /// Raised once per placed piece when a session is reverted, since each frees its builder.
        /// (A single piece taken back by Delete or RevertAction is counted by its caller.)
        /// </summary>
        public event Action FreeBuilder;

        #endregion

        #region Properties

        public bool Active { get; private set; }

        public MapContainer MapContainer { get; private set; }

        public IList<EditActionBase> EditActions
        {
            get { return _editActions; }
        }

        /// <summary>
        /// The last piece left in conflict by a change, until it is resolved or reverted.
        /// </summary>
        public TileComponent ConflictedComponent { get; private set; }

        /// <summary>
        /// The conflicted piece was placed in this session; it has no earlier place to go back to,
        /// so it stays where it is until the player moves it.
        /// </summary>
        public bool NewObjectConflict
        {
            get { return ConflictedComponent != null && IsNew(ConflictedComponent); }
        }

        /// <summary>
        /// No piece touched in this session has a conflict or an issue.
        /// </summary>
        public bool ChangesValid
        {
            get
            {
                for (int i = 0, count = _editActions.Count; i < count; i++)
                {
                    var action = _editActions[i];
                    if (action is DeleteObject)
                    {
                        continue;
                    }
                    if (!NoProblems(action.TileComponent))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region Session

        public void Activate(MapContainer mapContainer)
        {
            if (Active)
            {
                return;
            }
            MapContainer = mapContainer;
            _editActions.Clear();
            ConflictedComponent = null;
            Active = true;
            Activated.SafeInvoke(this, mapContainer);
            ValidateChanges.SafeInvoke(ChangesValid);
        }

        public void Deactivate(bool revertChanges)
        {
            if (!Active)
            {
                return;
            }
            var touched = new List<TileComponent>(_editActions.Count);
            for (int i = 0, count = _editActions.Count; i < count; i++)
            {
                touched.Add(_editActions[i].TileComponent);
            }
            if (revertChanges)
            {
                for (var i = _editActions.Count - 1; i >= 0; i--)
                {
                    Revert(_editActions[i]);
                    if (_editActions[i] is NewObject)
                    {
                        FreeBuilder.SafeInvoke();
                    }
                }
                _editActions.Clear();
                PlayerIdentityScenario.Instance.UpdatePlayerMap(MapConverter.Convert(MapContainer));
            }
            else
            {
                var actions = _editActions.ToArray();
                _editActions.Clear();
                for (int i = 0, count = actions.Length; i < count; i++)
                {
                    ProcessEditAction.SafeInvoke(actions[i]);
                }
            }
            Active = false;
            ConflictedComponent = null;
            for (int i = 0, count = touched.Count; i < count; i++)
            {
                var state = touched[i] != null ? touched[i].GetComponent<TileStateController>() : null;
                if (state != null)
                {
                    state.OnCancelEditing();
                }
            }
            Deactivated.SafeInvoke(this, revertChanges);
        }

        /// <summary>
        /// Drops the session without touching the map or telling anyone; listeners stay.
        /// </summary>
        public void Clear()
        {
            _editActions.Clear();
            Active = false;
            MapContainer = null;
            ConflictedComponent = null;
        }

        #endregion

        #region Edit actions

        /// <summary>
        /// Puts a piece just taken from the shop or the editor onto the map, and into the player's
        /// map that CityBuilderController.GetNextId reads, so the next piece gets another id.
        /// </summary>
        public void New(TileComponent tileComponent)
        {
            EnsureActive();
            MapContainer.Add(tileComponent);
            PlayerIdentityScenario.Instance.UpdatePlayerMap(MapConverter.Convert(MapContainer));
            _editActions.Add(new NewObject(tileComponent));
            Validated(tileComponent);
        }

        /// <summary>
        /// Moves a piece from one cell to another. Repeated moves of one piece keep a single
        /// action holding where the piece stood first; a piece placed in this session needs no
        /// move action, its NewObject carries the final place.
        /// </summary>
        public void Move(TileComponent tileComponent, IntVector2 from, IntVector2 to)
        {
            EnsureActive();
            Record(tileComponent, from, tileComponent.Rotation);
            MapContainer.Remove(tileComponent);
            tileComponent.Position = to;
            MapContainer.Add(tileComponent);
            Place(tileComponent);
            Validated(tileComponent);
        }

        /// <summary>
        /// The piece is already turned (TileComponent.Rotate); oldRotation is the one it had.
        /// </summary>
        public void Rotate(TileComponent tileComponent, byte oldRotation)
        {
            EnsureActive();
            Record(tileComponent, tileComponent.Position, oldRotation);
            MapContainer.Remove(tileComponent, oldRotation);
            MapContainer.Add(tileComponent);
            Validated(tileComponent);
        }

        /// <summary>
        /// A piece placed in this session is taken back (its actions vanish and it returns to its
        /// bin). An older piece leaves the map and is hidden until the
        /// session ends.
        /// </summary>
        public void Delete(TileComponent tileComponent)
        {
            if (tileComponent == null)
            {
                return;
            }
            EnsureActive();
            if (IsNew(tileComponent))
            {
                RemoveActionsOf(tileComponent);
                MapContainer.Remove(tileComponent);
                ObjectsSequenceManager.Instance.ReturnObject(tileComponent);
                Object.Destroy(tileComponent.gameObject);
            }
            else
            {
                var move = Find<MoveObject>(tileComponent);
                var position = move != null ? move.Position : tileComponent.Position;
                var rotation = move != null ? move.Rotation : tileComponent.Rotation;
                RemoveActionsOf(tileComponent);
                MapContainer.Remove(tileComponent);
                tileComponent.Position = position;
                tileComponent.Rotation = rotation;
                tileComponent.gameObject.SetActive(false);
                _editActions.Add(new DeleteObject(tileComponent));
            }
            if (ConflictedComponent == tileComponent)
            {
                ConflictedComponent = null;
            }
            ValidateChanges.SafeInvoke(ChangesValid);
        }

        /// <summary>
        /// Undoes one recorded action and forgets it.
        /// </summary>
        public void RevertAction(EditActionBase editAction)
        {
            if (editAction == null || !_editActions.Remove(editAction))
            {
                return;
            }
            Revert(editAction);
            if (ConflictedComponent == editAction.TileComponent)
            {
                ConflictedComponent = null;
            }
            ValidateChanges.SafeInvoke(ChangesValid);
        }

        /// <summary>
        /// Sends the conflicted piece back to where it stood before the session.
        /// </summary>
        public void RevertConflictedContainer()
        {
            var component = ConflictedComponent;
            if (component == null)
            {
                return;
            }
            var action = (EditActionBase)Find<MoveObject>(component) ?? Find<NewObject>(component);
            ConflictedComponent = null;
            if (action != null)
            {
                RevertAction(action);
            }
        }

        #endregion

        #region Queries

        public bool IsNew(TileComponent tileComponent)
        {
            return tileComponent != null && Find<NewObject>(tileComponent) != null;
        }

        public bool IsMoved(TileComponent tileComponent)
        {
            var move = Find<MoveObject>(tileComponent);
            return move != null && move.IsSignificant;
        }

        public bool AnyNewObjects()
        {
            for (int i = 0, count = _editActions.Count; i < count; i++)
            {
                if (_editActions[i] is NewObject)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HaveConflicts(TileComponent tileComponent)
        {
            return Validate(tileComponent) == PlacementRulesValidationResult.Conflict;
        }

        public bool HaveIssues(TileComponent tileComponent)
        {
            return Validate(tileComponent) == PlacementRulesValidationResult.Issue;
        }

        public bool NoProblems(TileComponent tileComponent)
        {
            return Validate(tileComponent) == PlacementRulesValidationResult.Success;
        }

        /// <summary>
        /// Conflict wins over issue. A piece that is not on the edited map has no problems.
        /// </summary>
        private PlacementRulesValidationResult Validate(TileComponent tileComponent)
        {
            var map = MapContainer;
            if (tileComponent == null || map == null || !map.Contains(tileComponent))
            {
                return PlacementRulesValidationResult.Success;
            }
            var result = PlacementRulesValidationResult.Success;
            var type = tileComponent.TileType;
            var positions = tileComponent.GetMarkerPositions();
            if (positions.Length == 0)
            {
                positions = new[] { tileComponent.Position };
            }
            for (int i = 0, count = positions.Length; i < count; i++)
            {
                var position = positions[i];
                if (!map.ContainsCell(position))
                {
                    result = PlacementRulesValidationResult.Issue;
                    continue;
                }
                var cell = map.Cell(position);
                var onRoad = false;
                for (int j = 0, cellCount = cell.Count; j < cellCount; j++)
                {
                    var other = cell[j];
                    // A piece is also listed in the cell of its Position; only the cells its layout
                    // covers count.
                    if (other == tileComponent || other == null ||
                        other.Layout != null && !other.HaveMarkerInPosition(position))
                    {
                        continue;
                    }
                    if (Conflicts(type, other.TileType))
                    {
                        return PlacementRulesValidationResult.Conflict;
                    }
                    onRoad |= other.TileType == TileType.Tile;
                }
                if (type == TileType.Trap && !onRoad)
                {
                    result = PlacementRulesValidationResult.Issue;
                }
            }
            return result;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Road blocks and resource sacks are placed by the game around the pieces and never
        /// block them; a trap may only share a cell with a road.
        /// </summary>
        private static bool Conflicts(TileType type, TileType other)
        {
            if (type == TileType.RoadBlock || type == TileType.ResourceSack ||
                other == TileType.RoadBlock || other == TileType.ResourceSack)
            {
                return false;
            }
            if (type == TileType.Trap && other == TileType.Tile || type == TileType.Tile && other == TileType.Trap)
            {
                return false;
            }
            return true;
        }

        private void EnsureActive()
        {
            if (!Active)
            {
                Activate(PlayerMapLoader.Instance.MapContainer);
            }
        }

        private void Record(TileComponent tileComponent, IntVector2 position, byte rotation)
        {
            if (IsNew(tileComponent) || Find<MoveObject>(tileComponent) != null)
            {
                return;
            }
            _editActions.Add(new MoveObject(tileComponent, position, rotation));
        }

        private void Validated(TileComponent tileComponent)
        {
            if (HaveConflicts(tileComponent))
            {
                ConflictedComponent = tileComponent;
            }
            else if (ConflictedComponent == tileComponent || ConflictedComponent != null && !HaveConflicts(ConflictedComponent))
            {
                ConflictedComponent = null;
            }
            ValidateChanges.SafeInvoke(ChangesValid);
        }

        /// <summary>
        /// Moves the object to the piece's cell and turns its view and colliders, where it has
        /// them.
        /// </summary>
        private static void Place(TileComponent tileComponent)
        {
            tileComponent.transform.position = GameMath.RealPosition(tileComponent.Position);
            if (tileComponent.View != null && tileComponent.Colliders != null && tileComponent.Layout != null)
            {
                tileComponent.SyncRotation();
            }
        }

        private T Find<T>(TileComponent tileComponent) where T : EditActionBase
        {
            for (int i = 0, count = _editActions.Count; i < count; i++)
            {
                var action = _editActions[i] as T;
                if (action != null && action.TileComponent == tileComponent)
                {
                    return action;
                }
            }
            return null;
        }

        private void RemoveActionsOf(TileComponent tileComponent)
        {
            _editActions.RemoveAll(action => action.TileComponent == tileComponent);
        }

        /// <summary>
        /// New pieces are taken off the map and returned to their bin; moved pieces go back to
        /// where they stood; deleted ones come back.
        /// </summary>
        private void Revert(EditActionBase editAction)
        {
            var component = editAction.TileComponent;
            if (component == null)
            {
                return;
            }
            if (editAction is NewObject)
            {
                MapContainer.Remove(component);
                ObjectsSequenceManager.Instance.ReturnObject(component);
                Object.Destroy(component.gameObject);
            }
            else if (editAction is MoveObject)
            {
                MapContainer.Remove(component);
                component.Position = editAction.Position;
                component.Rotation = editAction.Rotation;
                MapContainer.Add(component);
                Place(component);
            }
            else if (editAction is DeleteObject)
            {
                component.gameObject.SetActive(true);
                MapContainer.Add(component);
                Place(component);
            }
        }

        #endregion
    }
}
