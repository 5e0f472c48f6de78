/*
 * Value type for one connection point of a tile footprint: a cell offset from the tile origin plus
 * a grid direction pointing out of that cell. Its methods turn it into grid cells, rotating offset
 * and direction together when a rotation is given. It compares by value on both fields.
 */
using System;
using SollaRix.Services;

namespace SollaRix.Client.CityBuilder
{
    public struct TileEndpoint
    {
        public IntVector2 Offset;
        public IntVector2 Direction;
        public static readonly TileEndpoint Empty = new TileEndpoint
        {
            Direction = IntVector2.Zero,
            Offset = IntVector2.Zero
        };

        /// <summary>
        /// The neighbouring cell the endpoint points into, relative to the tile origin.
        /// </summary>
        public IntVector2 DirectedPosition
        {
            get { return Offset + Direction; }
        }

        /// <summary>
        /// Computes pos + Offset + Direction. For example, pos (5,5), offset (1,0) and direction
        /// (0,1) give (6,6).
        /// </summary>
        public IntVector2 GetDirectedPosition(IntVector2 pos)
        {
            return GetPosition(pos) + Direction;
        }

        public IntVector2 GetPosition(IntVector2 pos)
        {
            return pos + Offset;
        }

        public IntVector2 GetPosition(IntVector2 pos, byte rotation)
        {
            return pos + Offset.Rotate(rotation);
        }

        /// <summary>
        /// Offset and direction are rotated by the same step, so the endpoint keeps pointing out of
        /// the same cell side after the tile turns.
        /// </summary>
        public IntVector2 GetDirectedPosition(IntVector2 pos, byte rotation)
        {
            return GetPosition(pos, rotation) + Direction.Rotate(rotation);
        }

        public bool Equals(TileEndpoint endpoint)
        {
            return Offset.Equals(endpoint.Offset) && Direction.Equals(endpoint.Direction);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is TileEndpoint && Equals((TileEndpoint)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplied hash wrap on overflow instead of throwing.
            unchecked
            {
                return (Offset.GetHashCode() * 397) ^ Direction.GetHashCode();
            }
        }

        /// <summary>
        /// Returns true for every endpoint.
        /// </summary>
        public static bool Any(TileEndpoint endpoint)
        {
            return true;
        }

        public static bool operator ==(TileEndpoint ep1, TileEndpoint ep2)
        {
            return ep1.Offset == ep2.Offset && ep1.Direction == ep2.Direction;
        }

        public static bool operator !=(TileEndpoint ep1, TileEndpoint ep2)
        {
            return !(ep1 == ep2);
        }
    }
}
