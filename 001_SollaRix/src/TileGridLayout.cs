/*
 * Unity component that describes a tile's footprint as a list of markers on an integer grid. Awake
 * derives the bounding box, size and a lean offset from the markers. GetOffset uses these to keep
 * rotated footprints aligned with the unrotated bounds. The endpoint, outside-cell and
 * marker-position methods apply rotation, then that offset, then a placement position. Endpoints
 * are cached on first request; the other queries are rebuilt on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SollaRix.Client.CityBuilder;
using SollaRix.Services;

public class TileGridLayout : MonoBehaviour
{
    public bool Attached;
    public List<TileGridLayoutMarker> Markers = new List<TileGridLayoutMarker>();
    private TileEndpoint[] _endpoints;
    private bool _isSquare;
    private bool _isSymmetric;
    private IntVector2 _size;
    private IntVector2 _offset;
    private IntVector2 _min, _max;


    /// <summary>
    /// Bounds are scanned from the markers. With no markers, _min and _max keep their initial
    /// extreme values.
    /// </summary>
    public void Awake()
    {
        _min = IntVector2.MaxValue;
        _max = IntVector2.MinValue;
        var sizeCorrection = IntVector2.Zero;
        for (var i = 0; i < Markers.Count; ++i)
        {
            var point = Markers[i];
            _min.X = Math.Min(_min.X, point.X);
            _min.Z = Math.Min(_min.Z, point.Z);

            _max.X = Math.Max(_max.X, point.X);
            _max.Z = Math.Max(_max.Z, point.Z);
        }
        // One cell is added on an axis when its range touches or crosses zero. X from -2 to 3
        // gives 3 - (-2) + 1 = 6, and X from 0 to 2 gives 3. A range on one side of zero that
        // doesn't touch it, such as 1 to 3, gets no correction and a size of 2.
        if (_min.X == 0 || _max.X == 0 || Math.Sign(_min.X) != Math.Sign(_max.X))
        {
            sizeCorrection.X++;
        }
        if (_min.Z == 0 || _max.Z == 0 || Math.Sign(_min.Z) != Math.Sign(_max.Z))
        {
            sizeCorrection.Z++;
        }
        _size = _max - _min + sizeCorrection;
        // Measures how far the bounds lean to one side of the origin. X from -1 to 2 gives 2 - 1 =
        // 1, while -2 to 2 gives 0, which counts as symmetric on that axis.
        _offset = _max.Abs() - _min.Abs();
        // A layout counts as square when both sides match or either side is one cell wide.
        _isSquare = _size.X == _size.Z || _size.X == 1 || _size.Z == 1;
        _isSymmetric = _offset == IntVector2.Zero;
    }

    public bool IsSquare { get { return _isSquare; } }
    public bool IsSymmetric { get { return _isSymmetric; } }
    public IntVector2 Size { get { return _size; } }
    public IntVector2 Offset { get { return _offset; } }
    public IntVector2 Min { get { return _min; } }
    public IntVector2 Max { get { return _max; } }
    
    /// <summary>
    /// Endpoints are computed once and cached in _endpoints. Later changes to Markers or their
    /// flags are not reflected.
    /// </summary>
    public TileEndpoint[] GetEndpoints()
    {
        if (_endpoints == null)
        {
            // A single marker's endpoints sit at offset zero whatever its X and Z, one endpoint
            // per direction flag.
            if (Markers.Count == 1)
            {
                //единственый маркер
                var marker = Markers[0];
                var directions = marker.GetDirections();
                _endpoints = new TileEndpoint[directions.Length];
                for (int i = 0, n = directions.Length; i < n; ++i)
                {
                    _endpoints[i] = new TileEndpoint
                    {
                        Offset = IntVector2.Zero,
                        Direction = directions[i]
                    };
                }
            }
            else
            {
                //проходим всю систему маркеров
                var endpoints = new List<TileEndpoint>();
                // With several markers, a direction yields an endpoint only if the cell it points
                // into holds no other marker, so joins between the footprint's own cells are
                // dropped.
                var markers = Markers;
                for (int i = 0, n = markers.Count; i < n; ++i)
                {
                    var marker = markers[i];
                    var directions = marker.GetDirections();
                    //проходим все направления
                    for (var j = 0; j < directions.Length; j++)
                    {
                        var dir = directions[j];
                        var pos = marker.Position + dir;
                        var add = true;
                        //проходим маркеры, ищем совпадения
                        for (int m = 0, l = markers.Count; m < l; ++m)
                        {
                            if (i == m)
                            {
                                continue;
                            }
                            if (markers[m].Position == pos)
                            {
                                add = false;
                            }
                        }
                        if (add)
                        {
                            endpoints.Add(new TileEndpoint
                            {
                                Offset = marker.Position,
                                Direction = dir
                            });
                        }
                    }
                }
                _endpoints = endpoints.ToArray();
            }
        }
        return _endpoints;
    }


    public TileEndpoint[] GetEndpoints(byte rotation)
    {
        return GetEndpoints(IntVector2.Zero, rotation);
    }

    /// <summary>
    /// Each offset is rotated, shifted by GetOffset(rotation) and then by position; directions are
    /// only rotated. TileEndpoint is a struct, so editing ep changes only the copy written to
    /// result, never the cache.
    /// </summary>
    public TileEndpoint[] GetEndpoints(IntVector2 position, byte rotation)
    {
        var endpoints = GetEndpoints();
        var result = new TileEndpoint[endpoints.Length];
        var offsetFix = GetOffset(rotation);
        for (int i = 0, n = endpoints.Length; i < n; ++i)
        {
            var ep = endpoints[i];
            ep.Offset = position + offsetFix + ep.Offset.Rotate(rotation);
            ep.Direction = ep.Direction.Rotate(rotation);
            result[i] = ep;
        }
        return result;
    }

    /// <summary>
    /// Unlike GetEndpoints, this returns every side of every marker that has no marker next to it,
    /// whatever the marker's direction flags. The neighbour check runs on unrotated positions,
    /// before rotating.
    /// </summary>
    public TileEndpoint[] GetOutsideEndpoints(byte rotation = 0)
    {

        var rotationOffset = GetOffset(rotation);
        var result = new List<TileEndpoint>(Markers.Count * 4);

        for (int i = 0, n = Markers.Count; i < n; ++i)
        {
            var marker = Markers[i];
            var pos = marker.Position;
            for (int k = 0, m = IntVector2.GridDirections.Length; k < m; ++k)
            {
                var direction = IntVector2.GridDirections[k];
                if (HaveMarker(pos + direction)) continue;
                result.Add(new TileEndpoint
                {
                    Direction = direction.Rotate(rotation),
                    Offset = rotationOffset + pos.Rotate(rotation)
                });
                
            }
        }
        return result.ToArray();
    }

    public TileEndpoint[] GetOutsideEndpoints(IntVector2 position, byte rotation)
    {
        // GetOutsideEndpoints builds a new array, so it is shifted in place.
        var endpoints = GetOutsideEndpoints(rotation);

        for (int i = 0, n = endpoints.Length; i < n; ++i)
        {
            var ep = endpoints[i];
            ep.Offset = position + ep.Offset;
            endpoints[i] = ep;
        }
        return endpoints;
    }

    /// <summary>
    /// DirectedPosition gives the empty cell just beyond each outside side, so a cell bordering the
    /// footprint on two sides appears twice.
    /// </summary>
    public IntVector2[] GetOutsidePositions(IntVector2 position, byte rotation)
    {
        var endpoints = GetOutsideEndpoints(position, rotation);
        var result = new IntVector2[endpoints.Length];
        for (int i = 0, n = endpoints.Length; i < n; ++i)
        {
            result[i] = endpoints[i].DirectedPosition;
        }
        return result;
    }

    /// <summary>
    /// Same transform as GetEndpoints(position, rotation): rotate, add GetOffset(rotation), then
    /// add position.
    /// </summary>
    public IntVector2[] GetMarkerPositions(IntVector2 position, byte rotation)
    {
        var markerPositions = GetMarkerPositions();

        var result = new IntVector2[markerPositions.Length];

        var offset = GetOffset(rotation);

        for (int i = 0, n = markerPositions.Length; i < n; ++i)
        {
            result[i] = position + offset + markerPositions[i].Rotate(rotation);
        }
        return result;
    }

    /// <summary>
    /// Index 0 of the result holds the maximum corner and index 1 the minimum, seeded with MinValue
    /// and MaxValue. With no markers, those seeds are returned unchanged.
    /// </summary>
    public IntVector2[] GetMinMax(IntVector2 position, byte rotation) {
        var resultMinMax = new[] {
            IntVector2.MinValue,
            IntVector2.MaxValue
        };
        var markerPositions = GetMarkerPositions(position, rotation);
        for (int i = 0, n = markerPositions.Length; i < n; ++i) {
            var localMarkerPosition = markerPositions[i];
            var localMax = resultMinMax[0];
            var localMin = resultMinMax[1];
            localMax.X = Math.Max(localMax.X, localMarkerPosition.X);
            localMax.Z = Math.Max(localMax.Z, localMarkerPosition.Z);

            localMin.X = Math.Min(localMin.X, localMarkerPosition.X);
            localMin.Z = Math.Min(localMin.Z, localMarkerPosition.Z);

            resultMinMax[0] = localMax;
            resultMinMax[1] = localMin;
        }
        return resultMinMax;
    }

    public IntVector2[] GetMinMax(TileComponent tileComponent) {
        return GetMinMax(tileComponent.Position, tileComponent.Rotation);
    }

    public IntVector2[] GetMarkerPositions()
    {
        var result = new IntVector2[Markers.Count];
        for (int i = 0, n = Markers.Count; i < n; ++i)
        {
            result[i] = Markers[i].Position;
        }
        return result;
    }

    /// <summary>
    /// Only square, non-symmetric layouts get a correction; all others return zero.
    /// </summary>
    public IntVector2 GetOffset(byte rotation)
    {
        var offset = IntVector2.Zero;
        if (!IsSymmetric && IsSquare)
        {
            var minMax = new[]
            {
                _min, new IntVector2(_min.X, _max.Z),
                _max, new IntVector2(_max.X, _min.Z)
            };
            // Picks the bounding-box corner farthest from the origin by squared length. On a tie
            // the first corner in the list wins, because the comparison is strict.
            var max = IntVector2.Zero;
            var maxMagnitude = int.MinValue;
            for (int i = 0, n = minMax.Length; i < n; ++i)
            {
                var magnitude = minMax[i].SqrMagnitude();
                if (maxMagnitude < magnitude)
                {
                    max = minMax[i];
                    maxMagnitude = magnitude;
                }
            }
            var min = -1;
            maxMagnitude = int.MaxValue;

            // Finds the unrotated corner closest to the rotated far corner. The offset moves the
            // rotated corner onto it.
            for (int i = 0, n = minMax.Length; i < n; ++i)
            {
                var magnitude = (minMax[i] - max.Rotate(rotation)).SqrMagnitude();
                if (magnitude < maxMagnitude)
                {
                    maxMagnitude = magnitude;
                    min = i;
                }
            }

            offset = minMax[min] - max.Rotate(rotation);
        }
        return offset;
    }

    /// <summary>
    /// Markers are compared by position only; flags are ignored. With equal counts, each position
    /// here must appear somewhere in the other layout. A match is not consumed, so repeated
    /// positions can pair with the same marker.
    /// </summary>
    public bool AreaEquals(TileGridLayout other)
    {
        if (other == null) return false;

        var otherMarkers = other.Markers;
        if (Markers.Count != otherMarkers.Count) return false;

        for (int i = 0, n = Markers.Count; i < n; ++i)
        {
            bool haveSamePosition = false;
            var marker1 = Markers[i];
            for (int j = 0, m = otherMarkers.Count; j < m; ++j)
            {
                var marker2 = otherMarkers[j];
                if (marker2.Position == marker1.Position)
                {
                    haveSamePosition = true;
                    break;
                }
            }
            if (!haveSamePosition) return false;
        }
        return true;
    }

    /// <summary>
    /// An existing layout on the object is reused and overwritten. Awake is called again because
    /// Unity may already have run it, on AddComponent or earlier, with the previous marker list.
    /// </summary>
    public static TileGridLayout AttachTrapLayout(GameObject gameObject)
    {
        var tgl = gameObject.GetComponent<TileGridLayout>();
        if (tgl == null) tgl = gameObject.AddComponent<TileGridLayout>();
        tgl.GenerateTrapLayout();
        tgl.Awake();
        return tgl;
    }

    /// <summary>
    /// Linear scan over all markers.
    /// </summary>
    bool HaveMarker(IntVector2 markerPosition)
    {
        for (int i = 0, n = Markers.Count; i < n; ++i)
        {
            if (Markers[i].Position == markerPosition) return true;
        }
        return false;
    }

    /// <summary>
    /// Resets to one cell at the origin that is open forward and backward, and clears Attached.
    /// </summary>
    void GenerateTrapLayout()
    {
        Attached = false;
        Markers.Clear();
        Markers.Add(new TileGridLayoutMarker
        {
            X = 0,
            Z = 0,
            Forward = true,
            Backward = true
        });
    }
}
