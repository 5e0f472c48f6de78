/*
 * Represents one grid cell of a MapContainer and the TileComponents that occupy it. An item whose
 * Layout spans several cells is added through its anchor cell, which sets the item's Position,
 * places a reference in every other covered cell inside the map and raises ContainerAdd; removal
 * walks the footprint again for a given rotation and raises ContainerRemove. Query methods scan
 * the list in insertion order and return the first item of the wanted TileType, so the result
 * depends on the order items were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Services;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    public sealed class MapCell : IEnumerable<TileComponent> 
    {
        /// <summary>
        /// Plain delegate fields, not events; only the cell on which Add or RemoveAt is called
        /// raises them, never the other cells a multi-cell item covers.
        /// </summary>
        public Action<TileComponent> ContainerAdd;
        public Action<TileComponent> ContainerRemove;

        public readonly IntVector2 Position;
        public readonly MapContainer Map;

        /// <summary>
        /// Also written by other cells of the same map: Add and RemoveAt on one cell change the
        /// lists of the cells a layout covers.
        /// </summary>
        private readonly List<TileComponent> _containers = new List<TileComponent>();
        
        public MapCell(IntVector2 position, MapContainer map)
        {
            Position = position;
            Map = map;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            [UsedImplicitly]
            get { return _containers.Count; }
        }

        public bool Contains(TileComponent component)
        {
            return _containers.Contains(component);
        }

        /// <summary>
        /// A Tile qualifies at once; a non-attached Building qualifies only if
        /// GetDirectionsInPosition reports at least one direction at this cell's Position. Unlike
        /// EnumerateAlleys, which yields every non-attached Building, this applies the directions
        /// check.
        /// </summary>
        public TileComponent GetAnyAlley()
        {
            for (int i = 0, count = _containers.Count; i < count; i++)
            {
                var tile = _containers[i];
                var tileType = tile.TileType;
                if (tileType == TileType.Tile)
                {
                    return tile;
                }
                else if (tileType == TileType.Building && !tile.IsAttachedBuilding)
                {
                    var directions = tile.GetDirectionsInPosition(Position);
                    if (directions.Length > 0)
                    {
                        return tile;
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Looks only at Tile entries, so a building here is never returned; the result equals that
        /// of GetTile.
        /// </summary>
        public TileComponent GetOutsideAlley()
        {
            for (int i = 0, count = _containers.Count; i < count; i++)
            {
                var tile = _containers[i];
                var tileType = tile.TileType;
                if (tileType == TileType.Tile)
                {
                    return tile;
                }
            }

            return null;
        }

        public TileComponent GetTile()
        {
            foreach (TileComponent component in _containers)
            {
                if (component.TileType == TileType.Tile)
                {
                    return component;
                }
            }

            return null;
        }

        public TileComponent GetTrap()
        {
            foreach (TileComponent component in _containers)
            {
                if (component.TileType == TileType.Trap)
                {
                    return component;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first Building in list order, whether attached or not.
        /// </summary>
        public TileComponent GetBuilding()
        {
            foreach (TileComponent component in _containers)
            {
                if (component.TileType == TileType.Building)
                {
                    return component;
                }
            }

            return null;
        }

        /// <summary>
        /// True if the cell holds at least one ResourceSack or Trap; GetAlleyContent returns the
        /// first such item in list order.
        /// </summary>
        public bool HaveAlleyContent()
        {
            for (int i = 0, count = Count; i < count; i++)
            {
                var tile = this._containers[i];
                var tileType = tile.TileType;
                if (tileType == TileType.ResourceSack ||
                    tileType == TileType.Trap )
                {
                    return true;
                }
            }

            return false;
        }


        public TileComponent GetAlleyContent()
        {
            for (int i = 0, count = Count; i < count; i++)
            {
                var tile = this._containers[i];
                var tileType = tile.TileType;
                if (tileType == TileType.Trap ||
                    tileType == TileType.ResourceSack)
                {
                    return tile;
                }
            }

            return null;
        }

        /// <summary>
        /// Null entries are skipped rather than dereferenced; an empty cell gives 0.
        /// </summary>
        public int CountOf(TileType tileType)
        {
            int result = 0;
            for (int i = 0, count = Count; i < count; i++)
            {
                var component = _containers[i];
                if (component != null && component.TileType == tileType)
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Lazily yields, in list order, Tiles and non-attached Buildings without the directions
        /// check of GetAnyAlley; nothing runs until the caller enumerates.
        /// </summary>
        public IEnumerable<TileComponent> EnumerateAlleys()
        {
            for (int i = 0; i < _containers.Count; i++)
            {
                var component = _containers[i];
                var type = component.TileType;
                if (type == TileType.Tile)
                {
                    yield return component;
                }
                else if (type == TileType.Building && !component.IsAttachedBuilding)
                {
                    yield return component;
                }
            }
        }

        public IEnumerable<TileComponent> EnumerateTiles()
        {
            for (int i = 0, count = _containers.Count; i < count; i++)
            {
                var component = _containers[i];
                var type = component.TileType;
                if (type == TileType.Tile)
                {
                    yield return component;
                }
            }
        }

        /// <summary>
        ///     Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        ///     An enumerator that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public IEnumerator<TileComponent> GetEnumerator()
        {
            // Hands out the list's own enumerator, so adding or removing items in this cell during
            // a foreach over it throws InvalidOperationException.
            return _containers.GetEnumerator();
        }

        public void Add(TileComponent item)
        {
            // The cell Add is called on becomes the item's Position, its anchor; other covered
            // cells only hold a reference.
            item.Position = this.Position;
            this._containers.Add(item);

            if (item.Layout != null)
            {
                // Example: if the marker positions of an item added at (3,4) are (3,4) and (4,4),
                // (3,4) already holds it and is skipped, (4,4) gets a reference, and only (3,4)
                // raises ContainerAdd.
                var positions = item.GetMarkerPositions();
                for (int i = 0, count = positions.Length; i < count; i++)
                {
                    var second = positions[i];
                    // Positions outside the map are skipped, and the Contains check keeps any
                    // cell, this one included, from holding the item twice.
                    if (Map.ContainsCell(second) && !Map.Cell(second).Contains(item))
                    {
                        Map.Cell(second)._containers.Add(item);
                    }
                }
            }

            this.ContainerAdd.SafeInvoke(item);
        }

        public bool Remove(TileComponent item)
        {
            // Uses the item's current Rotation to find the covered cells; if Rotation changed
            // after placement, the placement rotation must be passed to the other overload or the
            // other cells keep their references.
            return this.Remove(item, item.Rotation);
        }

        /// <summary>
        /// Returns false and raises nothing when the item is not in this cell.
        /// </summary>
        public bool Remove(TileComponent item, byte rotation)
        {
            int index = this._containers.IndexOf(item);
            var removed = index >= 0;
            if (removed)
            {
                RemoveAt(index, rotation);
            }

            return removed;
        }

        public void RemoveAt(int index, byte rotation)
        {
            // Checked here so IndexOutOfRangeException is thrown before any list is touched.
            if (index < 0 || index >= _containers.Count)
            {
                throw new IndexOutOfRangeException();
            }
            
            var item = _containers[index];
            this._containers.RemoveAt(index);

            if (item.Layout != null)
            {
                // The footprint is recomputed from this cell's Position and the given rotation,
                // not from item.GetMarkerPositions as in Add.
                var positions = item.Layout.GetMarkerPositions(this.Position, rotation);
                for (int i = 0, count = positions.Length; i < count; i++)
                {
                    var second = positions[i];
                    // This cell's entry was already removed by index above.
                    if (second == this.Position)
                    {
                        continue;
                    }

                    if (Map.ContainsCell(second) && Map.Cell(second)._containers.Remove(item))
                    {
                        continue;
                    }
                }
            }

            // Raised only after the item has left every covered cell.
            this.ContainerRemove.SafeInvoke(item);
        }

        public TileComponent this[int index]
        {
            get { return _containers[index]; }
        }
        
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            // One header line with the position, then one line per item's Type, in list order.
            builder.AppendLine("Cell " + Position);
            foreach (var component in this._containers)
            {
                builder.AppendLine(component.Type);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Empties only this cell: other cells covered by the same items keep their references, and
        /// ContainerRemove is not raised.
        /// </summary>
        public void Clear()
        {
            this._containers.Clear();
        }
    }
}
