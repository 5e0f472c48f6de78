/*
 * Serializable description of one cell in a tile's grid footprint. X and Z give the cell relative
 * to the tile origin, and four flags mark which sides connect outward. Directions are built from
 * the flags once and cached. The position and direction helpers rotate them by a byte rotation for
 * placed tiles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SollaRix.Services;

namespace SollaRix.Client.CityBuilder
{
    [Serializable]
    public class TileGridLayoutMarker
    {
        [SerializeField]
        public int X;
        [SerializeField]
        public int Z;

        [SerializeField]
        public bool Forward;
        [SerializeField]
        public bool Backward;
        [SerializeField]
        public bool Left;
        [SerializeField]
        public bool Right;
        [SerializeField]
        public bool IsEntrance;

        /// <summary>
        /// Cache for GetDirections. It is not serialized, so it is rebuilt lazily after loading. It
        /// is not refreshed if the flags change after the first call.
        /// </summary>
        [NonSerialized]
        private IntVector2[] _directions;

        public TileGridLayoutMarker()
        {
        }

        public TileGridLayoutMarker(int x, int z)
        {
            Position = new IntVector2(x, z);
        }

        public TileGridLayoutMarker(IntVector2 position)
        {
            Position = position;
        }

        public bool IsZero
        {
            get
            {
                return X == 0 && Z == 0;
            }
        }

        /// <summary>
        /// True only when exactly two directions are set and the second is the negation of the
        /// first, such as Forward with Backward. One-, three- and four-way cells return false.
        /// </summary>
        public bool IsStraight {
            get {
                var directions = GetDirections();
                if (directions.Length != 2) return false;

                var forward = directions[0];
                var backward = directions[1];

                return backward == -forward;
            }
        }

        public IntVector2 Position
        {
            get
            {
                return new IntVector2(X, Z);
            }
            set
            {
                X = value.X;
                Z = value.Z;
            }
        }

        /// <summary>
        /// The marker offset is rotated about the tile origin first, then added to the tile
        /// position one axis at a time.
        /// </summary>
        public IntVector2 GetAbsolutePosition(IntVector2 tilePosition, byte rotation)
        {
            var relativePosition = GetRotatedRelativePosition(rotation);
            return new IntVector2
            {
                X = tilePosition.X + relativePosition.X,
                Z = tilePosition.Z + relativePosition.Z
            };
        }

        public IntVector2 GetRotatedRelativePosition(byte rotation)
        {
            return Position.Rotate(rotation);
        }

        public IntVector2[] GetDirections()
        {
            // Directions are added in the fixed order Forward, Backward, Right, Left. A cell with
            // no flags set yields an empty array.
            if (_directions == null)
            {
                var result = new List<IntVector2>(4);
                if (Forward)
                    result.Add(IntVector2.Forward);
                if (Backward)
                    result.Add(IntVector2.Backward);
                if (Right)
                    result.Add(IntVector2.Right);
                if (Left)
                    result.Add(IntVector2.Left);
                _directions = result.ToArray();
            }
            return _directions;
        }

        /// <summary>
        /// Builds a fresh array on each call, so callers can change it without touching the cache.
        /// </summary>
        public IntVector2[] GetDirections(byte rotation)
        {
            var directions = GetDirections();
            var result = new IntVector2[directions.Length];
            for (int i = 0, n = directions.Length; i < n; ++i)
            {
                result[i] = directions[i].Rotate(rotation);
            }
            return result;
        }

        /// <summary>
        /// Only the position is copied; the clone's direction flags and IsEntrance stay false.
        /// </summary>
        public TileGridLayoutMarker Clone()
        {
            return new TileGridLayoutMarker(Position);
        }

        public override string ToString()
        {
            return Position.ToString();
        }

        public static TileGridLayoutMarker GetZero()
        {
            return new TileGridLayoutMarker(0, 0);
        }
    }
}
