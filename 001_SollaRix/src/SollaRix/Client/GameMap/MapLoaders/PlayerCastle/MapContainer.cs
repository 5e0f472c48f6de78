using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Services;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    /// <summary>
    /// The loaded player castle: a Size.X by Size.Z grid of cells plus every tile component placed
    /// on it. A component is listed once in TileComponents and in every cell its layout covers
    /// (see MapCell.Add). Not the network MapContainer of SollaRix.Services.
    /// </summary>
    public sealed class MapContainer
    {
        private readonly MapCell[,] _cells;
        private readonly List<TileComponent> _tileComponents = new List<TileComponent>();
        private readonly List<MapNode> _nodes = new List<MapNode>();
        private bool _nodesDirty = true;

        public MapContainer(IntVector2 size)
        {
            Size = size;
            _cells = new MapCell[size.X, size.Z];
            for (var x = 0; x < size.X; x++)
            {
                for (var z = 0; z < size.Z; z++)
                {
                    _cells[x, z] = new MapCell(new IntVector2(x, z), this);
                }
            }
        }

        public IntVector2 Size { get; private set; }

        public IEnumerable<TileComponent> TileComponents
        {
            get { return _tileComponents; }
        }

        public bool ContainsCell(IntVector2 position)
        {
            return position.X >= 0 && position.Z >= 0 && position.X < Size.X && position.Z < Size.Z;
        }

        public MapCell Cell(IntVector2 position)
        {
            return _cells[position.X, position.Z];
        }

        public MapCell Cell(int x, int z)
        {
            return _cells[x, z];
        }

        /// <summary>
        /// Looks a component up by its client id (TileComponent.Id); null when none has it.
        /// </summary>
        public TileComponent TileComponent(int clientId)
        {
            for (int i = 0, count = _tileComponents.Count; i < count; i++)
            {
                var component = _tileComponents[i];
                if (component != null && component.Id == clientId)
                {
                    return component;
                }
            }
            return null;
        }

        public bool Contains(TileComponent component)
        {
            return _tileComponents.Contains(component);
        }

        /// <summary>
        /// Puts the component into the cell at its Position and the cells its layout covers. A
        /// component whose Position lies outside the grid is only listed, in no cell, so it still
        /// shows up as out of the map.
        /// </summary>
        public void Add(TileComponent component)
        {
            if (!_tileComponents.Contains(component))
            {
                _tileComponents.Add(component);
            }
            if (ContainsCell(component.Position))
            {
                Cell(component.Position).Add(component);
            }
            _nodesDirty = true;
        }

        /// <summary>
        /// Takes the component out of its cells, using the rotation it was added with.
        /// </summary>
        public void Remove(TileComponent component, byte rotation)
        {
            _tileComponents.Remove(component);
            if (ContainsCell(component.Position))
            {
                Cell(component.Position).Remove(component, rotation);
            }
            _nodesDirty = true;
        }

        public void Remove(TileComponent component)
        {
            Remove(component, component.Rotation);
        }

        #region Road graph

        public int NodeCount
        {
            get
            {
                UpdateNodes();
                return _nodes.Count;
            }
        }

        public MapNode Node(int index)
        {
            UpdateNodes();
            return _nodes[index];
        }

        /// <summary>
        /// The node at a cell, or null when the cell holds no alley.
        /// </summary>
        public MapNode NodeAt(IntVector2 position)
        {
            UpdateNodes();
            for (int i = 0, count = _nodes.Count; i < count; i++)
            {
                if (_nodes[i].Position == position)
                {
                    return _nodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// One node per cell that holds an alley (a road tile or a walkable building cell); rebuilt
        /// lazily after the map changes.
        /// </summary>
        private void UpdateNodes()
        {
            if (!_nodesDirty)
            {
                return;
            }
            _nodesDirty = false;
            _nodes.Clear();
            for (var x = 0; x < Size.X; x++)
            {
                for (var z = 0; z < Size.Z; z++)
                {
                    var cell = _cells[x, z];
                    if (cell.Count > 0 && cell.GetAnyAlley() != null)
                    {
                        _nodes.Add(new MapNode(cell.Position));
                    }
                }
            }
        }

        #endregion
    }
}
