using System.Collections.Generic;
using SollaRix.Services;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    /// <summary>
    /// A cell of the road graph of a loaded castle. Its neighbours are the adjacent alley cells
    /// that the alley here opens towards.
    /// </summary>
    public sealed class MapNode
    {
        public MapNode(IntVector2 position)
        {
            Position = position;
        }

        public IntVector2 Position { get; private set; }

        public IEnumerable<MapNode> GetNeighbours(MapContainer map)
        {
            if (!map.ContainsCell(Position))
            {
                yield break;
            }
            var alley = map.Cell(Position).GetAnyAlley();
            if (alley == null)
            {
                yield break;
            }
            var directions = alley.GetDirectionsInPosition(Position);
            for (int i = 0, count = directions.Length; i < count; i++)
            {
                var neighbour = map.NodeAt(Position + directions[i]);
                if (neighbour != null)
                {
                    yield return neighbour;
                }
            }
        }
    }
}
