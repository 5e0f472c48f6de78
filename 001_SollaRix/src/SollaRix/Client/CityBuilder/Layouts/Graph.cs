/*
 * Builds a map's road graph in two passes over its tiles. The first pass gives each tile a way
 * point whose ID is its index, then files the tile's layout endpoints by the cell they sit on. The
 * second pass looks up the endpoints filed at each endpoint's DirectedPosition and links the tiles
 * that face each other. The finished pointers are exposed through WayPoints.
 */
using System.Collections.Generic;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Services;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Client.CityBuilder.Layouts
{
    /// <summary>
    /// Road graph of a map: one way point per road tile, linked to the tiles it joins. Two tiles
    /// join when an endpoint of one leads onto an endpoint of the other and the two face each
    /// other, the same rule as TileComponent.GetConnectionEndpoint. Pointer.Nabers holds indices
    /// into WayPoints.
    /// </summary>
    public sealed class Graph
    {
        /// <summary>
        /// One filed endpoint: the index of the tile that owns it and the way it points.
        /// </summary>
        private struct Entry
        {
            public int Index;
            public IntVector2 Direction;
        }

        public Graph(Map map)
        {
            var tiles = map.Tiles ?? new Structure[0];
            var layouts = SyncAssetCollections.Layouts;
            var wayPoints = new List<Pointer>(tiles.Length);
            var endpoints = new List<TileEndpoint[]>(tiles.Length);
            // Maps an endpoint cell to every endpoint on it, so the second pass finds its
            // candidates by lookup rather than by comparing every pair of tiles.
            var byOffset = new Dictionary<IntVector2, List<Entry>>();

            for (int i = 0, count = tiles.Length; i < count; i++)
            {
                var tile = tiles[i];
                TileEndpoint[] tileEndpoints = null;
                if (layouts != null && tile.Type != null && layouts.Contains(tile.Type))
                {
                    tileEndpoints = layouts.GetItem(tile.Type).GetEndpoints(tile.Position, tile.Rotation);
                }
                // A tile with no layout still gets a way point, only with no endpoints, so it
                // stays unlinked and way point indices keep matching tile indices.
                tileEndpoints = tileEndpoints ?? new TileEndpoint[0];
                var index = wayPoints.Count;
                wayPoints.Add(new Pointer { ID = (ushort)index, Position = tile.Position, Nabers = new ushort[0] });
                endpoints.Add(tileEndpoints);
                for (int j = 0; j < tileEndpoints.Length; j++)
                {
                    List<Entry> entries;
                    if (!byOffset.TryGetValue(tileEndpoints[j].Offset, out entries))
                    {
                        byOffset[tileEndpoints[j].Offset] = entries = new List<Entry>();
                    }
                    entries.Add(new Entry { Index = index, Direction = tileEndpoints[j].Direction });
                }
            }

            for (int i = 0, count = wayPoints.Count; i < count; i++)
            {
                var pointer = wayPoints[i];
                var tileEndpoints = endpoints[i];
                for (int j = 0; j < tileEndpoints.Length; j++)
                {
                    List<Entry> entries;
                    if (!byOffset.TryGetValue(tileEndpoints[j].DirectedPosition, out entries))
                    {
                        // No endpoint sits on the cell this endpoint leads onto, so it joins
                        // nothing.
                        continue;
                    }
                    for (int k = 0; k < entries.Count; k++)
                    {
                        var entry = entries[k];
                        // Skips the tile's own endpoints and requires a negative Dot of the two
                        // directions, so endpoints on the right cell that don't face back are not
                        // linked.
                        if (entry.Index != i && tileEndpoints[j].Direction.Dot(entry.Direction) < 0)
                        {
                            pointer.Connect((ushort)entry.Index);
                        }
                    }
                }
                // Puts the pointer, with its new links, back into the list before the array is
                // built.
                wayPoints[i] = pointer;
            }

            WayPoints = wayPoints.ToArray();
        }

        public Pointer[] WayPoints { get; private set; }
    }
}
