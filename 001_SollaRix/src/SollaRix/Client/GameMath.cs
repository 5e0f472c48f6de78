/*
 * Static helpers that convert between integer grid cells with quarter-turn rotations 0 to 3 and
 * Unity world positions and quaternions. Tile size is read from the GameConst singleton asset on
 * each call. The file also has 2D and 3D geometry tests and helpers that build, split and convert
 * the Bézier control points of an arc.
 */
using System;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client
{
    public static class GameMath
    {
        /// <summary>
        /// Rotations are quarter turns about the Y axis, 0 to 3, each 90 degrees.
        /// </summary>
        public const byte MinRotation = 0;
        public const byte MaxRotation = 3;

        /// <summary>
        /// Control points of a 2D quadratic Bézier, x being horizontal distance and y height.
        /// </summary>
        public sealed class QuadraticBezierControlPoints
        {
          public Vector2 P0;
          public Vector2 P1;
          public Vector2 P2;
        }

        public sealed class CubicBezierControlPoints
        {
            public Vector2 P0;
            public Vector2 P1;
            public Vector2 P2;
            public Vector2 P3;
        }
    
        /// <summary>
        /// Scales cell indices by tile size; tile size 2 and cell (3,4) give (6,0,8).
        /// </summary>
        public static Vector3 RealPosition(this IntVector2 position)
        {
            var sizeTile = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
            return new Vector3
            {
                x = position.X * sizeTile.X,
                y = 0,
                z = position.Z*sizeTile.Z
            };
        }

        public static byte RotateClockwise(byte rotation)
        {
            // Wraps forward, 3 becomes 0.
            rotation++;
            if (rotation > MaxRotation)
            {
                rotation = MinRotation;
            }
            return rotation;
        }

        public static byte RotateCounterclockwise(byte rotation)
        {
            // Decrementing byte 0 wraps to 255, which is above MaxRotation and so becomes 3.
            rotation--;
            if (rotation > MaxRotation)
            {
                rotation = MaxRotation;
            }
            return rotation;
        }

        public static Quaternion RealRotation(this byte rot)
        {
            // Values above 3 fall back to identity, like 0.
            switch (rot)
            {
                case 0:
                    return Quaternion.identity;
                case 1:
                    return Quaternion.Euler(0, 90, 0);
                case 2:
                    return Quaternion.Euler(0, 180, 0);
                case 3:
                    return Quaternion.Euler(0, 270, 0);
                default:
                    return Quaternion.identity;
            }
        }

        public static IntVector2 GridPosition(Vector3 position)
        {
            var sizeTile = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
            // Rounds to whole units, then drops the remainder of the tile size; tile 2 and x 5.4
            // give 5, then (5-1)/2 = 2.
            var x = Mathf.RoundToInt(position.x);
            var z = Mathf.RoundToInt(position.z);
            return new IntVector2
            {
                X = (x - x%sizeTile.X)/sizeTile.X,
                Z = (z - z%sizeTile.Z)/sizeTile.Z
            };
        }

        public static byte GridRotation(Quaternion rotation)
        {
            // eulerAngles.y lies in 0 to 360; 350 degrees rounds to 4 and wraps to 0, and 269
            // gives 3.
            return (byte) (Mathf.RoundToInt(rotation.eulerAngles.y/90) % 4);
        }

        public static byte DirectionToRotation(IntVector2 direction)
        {
            // After ChopOff only the four axis directions are accepted; anything else throws.
            direction = direction.ChopOff();
            if (direction == IntVector2.Forward)
            {
                return 0;
            }
            if (direction == IntVector2.Right)
            {
                return 1;
            }
            if (direction == -IntVector2.Forward)
            {
                return 2;
            }
            if (direction == -IntVector2.Right)
            {
                return 3;
            }
            throw new ArgumentOutOfRangeException("direction");
        }

        public static IntVector2 MapPosition(Vector3 position)
        {
            // Rounds to the nearest cell, unlike GridPosition; tile 2 and x 5.4 give 3 here but 2
            // there.
            var sizeTileVector = SingletonResourcesAsset<GameConst>.Instance.SizeTileVector;
            return new IntVector2
            {
                X = Mathf.RoundToInt(position.x/sizeTileVector.x),
                Z = Mathf.RoundToInt(position.z/sizeTileVector.z)
            };
        }

        public static IntVector2 MapPosition(Vector3 position, Vector3 offset)
        {
            // The offset is removed before scaling, so cells are counted from the offset point.
            var sizeTileVector = SingletonResourcesAsset<GameConst>.Instance.SizeTileVector;
            return new IntVector2
            {
                X = Mathf.RoundToInt((position.x - offset.x) / sizeTileVector.x),
                Z = Mathf.RoundToInt((position.z - offset.z) / sizeTileVector.z)
            };
        }

        public static byte MapRotation(Vector3 eulerRotation)
        {
            return (byte) (Mathf.RoundToInt(eulerRotation.y/90) % 4);
        }

        public static byte MapRotation(Quaternion rotation)
        {
            return MapRotation(rotation.eulerAngles);
        }

        /// <summary>
        /// Values strictly between the two bounds snap to holdValue; others pass through unchanged.
        /// </summary>
        public static float Threshold(float value, float lowThreshold, float highThreshold, float holdValue)
        {
            return value > lowThreshold && value < highThreshold ? holdValue : value;
        }

        public static float Threshold(float value, float deltaThreshold, float holdValue)
        {
            // Builds a symmetric band around holdValue; value 0.98, delta 0.05 and hold 1 fall
            // inside (0.95, 1.05) and return 1.
            deltaThreshold = Mathf.Abs(deltaThreshold);
            return Threshold(value, holdValue - deltaThreshold, holdValue + deltaThreshold, holdValue);
        }

        public static Vector3 Threshold(Vector3 value, Vector3 threshold, Vector3 holdValue)
        {
            return new Vector3
            {
                x = Threshold(value.x, threshold.x, holdValue.x),
                y = Threshold(value.y, threshold.y, holdValue.y),
                z = Threshold(value.z, threshold.z, holdValue.z)
            };
        }

        /// <summary>
        /// Turns the point about center in the XZ plane by angle in radians; y is kept.
        /// </summary>
        public static Vector3 RotateXZ(Vector3 point, Vector3 center, float angle)
        {
            return new Vector3
            {
                x = Mathf.Cos(angle)*(point.x - center.x) - Mathf.Sin(angle)*(point.z - center.z) + center.x,
                y = point.y,
                z = Mathf.Sin(angle)*(point.x - center.x) + Mathf.Cos(angle)*(point.z - center.z) + center.z
            };
        }

        public static Vector3[] RotateAllXZ(Vector3[] points, Vector3 center, float angle)
        {
            var result = new Vector3[points.Length];
            for (int i = 0, len = points.Length; i < len; i++)
            {
                result[i] = RotateXZ(points[i], center, angle);
            }
            return result;
        }

        public static bool SameSide(Vector3 p1, Vector3 p2, Vector3 a, Vector3 b)
        {
            // Compares the cross products of line a-b with each point; a point on the line counts
            // as the same side.
            return Vector3.Dot(Vector3.Cross(b - a, p1 - a), Vector3.Cross(b - a, p2 - a)) >= 0;
        }

        public static bool PointInTriangle(Vector3 point, Vector3 a, Vector3 b, Vector3 c)
        {
            // Inside when the point lies on the same side of every edge as the opposite vertex,
            // edges included.
            return
                SameSide(point, a, b, c) &&
                SameSide(point, b, a, c) &&
                SameSide(point, c, a, b);
        }

        public static bool PointInRect(Vector3 p, Vector3 a, Vector3 b, Vector3 c, Vector3 d)
        {
            // Corners a, b, c, d must go round the shape in order; each edge is tested against a
            // corner not on it, so any convex quad works.
            return
                SameSide(p, a, c, d) &&
                SameSide(p, b, d, a) &&
                SameSide(p, c, a, b) &&
                SameSide(p, d, b, c);
        }

        public static bool PointInRect(Vector3 point, Vector3[] rectPoints, int startIndex = 0)
        {
            // Uses four consecutive points starting at startIndex.
            return PointInRect(point, rectPoints[startIndex], rectPoints[startIndex + 1], rectPoints[startIndex + 2], rectPoints[startIndex + 3]);
        }

        public static float DistanceToLine(Vector3 p, Vector3 a, Vector3 b)
        {
            // Perpendicular distance to the infinite line through a and b; if a equals b the
            // direction is zero and the result is the distance to a.
            var vector = b - a;
            var direction = vector.normalized;
            var v = a - p;
            var vectorMag = (v - Vector3.Dot(v, direction) * direction).magnitude;
            return vectorMag;
        }

        public static float DistanceToLine(Vector3 p, Vector3[] line, int startIndex = 0)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Only a negative index is checked here; a too-large index fails on the array access.
            if (startIndex < 0)
            {
                throw new IndexOutOfRangeException();
            }

            return DistanceToLine(p, line[startIndex], line[startIndex + 1]);
        }

        public static Vector3 EulerAnglesToDirection(Vector3 eulerAngles)
        {
            // Angles are in degrees; pitch is negated so a positive X rotation points the result
            // downward, and (0,90,0) gives (1,0,0).
            var pitch = -0.0174532924f*eulerAngles.x;
            var yaw = 0.0174532924f*eulerAngles.y;
            var cos = Mathf.Cos(pitch);
            var dir = new Vector3(cos*Mathf.Sin(yaw), Mathf.Sin(pitch), cos*Mathf.Cos(yaw));
            return dir;
        }

        public static int Sign(float s)
        {
            // Mathf.Sign returns 1 for zero, so Sign(0) is 1.
            return (int)Mathf.Sign(s);
        }

        public static int Range(int value, int min, int max)
        {
            // Clamps into min to max; if min exceeds max the result is min.
            return Math.Max(Math.Min(value, max), min);
        }

        public static bool IsInsideThreshold(float value, float baseValue, float thresValue)
        {
            // Relative tolerance: base 10 and threshold 0.1 accept 9 to 11.
            return (1 - thresValue) * baseValue <= value && value <= (1 + thresValue) * baseValue;
        }

        public static QuadraticBezierControlPoints EvaluateQuadraticBezierCurvePointsFromSpeedAndAngle(float speed, float angle, float gAcceleration)
        {         
            //calculate angle in radians
            var angleInRad = 3.1415926535897931f * angle / 180;
            
            var sin = Mathf.Sin(angleInRad);
            var cos = Mathf.Cos(angleInRad);

            // P2.x works out to speed squared times sin(2·angle) over gravity; speed 10, angle 45
            // and gravity 10 give height about 7.07, P1 (5,10) and P2 (10,0).
            var height = speed * speed * sin / gAcceleration;
            var P0 = new Vector2(0, 0 );
            var P1 = new Vector2(height * cos, 2 * height * sin);
            var P2 = new Vector2(2 * height * cos, 0);

            var result = new QuadraticBezierControlPoints
            {
                P0 = P0,
                P1 = P1,
                P2 = P2
            };

            return result;
        }

        public static QuadraticBezierControlPoints EvaluateQuadraticBezierCurvePointsFromHeightAndDistance(float height, float distance, float gAcceleration)
        {
            var P0 = new Vector2(0, 0);
            // With both ends at zero height the curve's top is half of P1.y, so P1 sits at twice
            // the wanted height.
            var P1 = new Vector2(distance / 2, 2 * height);
            var P2 = new Vector2(distance, 0);

            var result = new QuadraticBezierControlPoints
            {
                P0 = P0,
                P1 = P1,
                P2 = P2
            };

            return result;
        }

        public static QuadraticBezierControlPoints[] SplitQuadraticBezierCurve(QuadraticBezierControlPoints controlPoints, float splitRange)
        {
            // Splits by de Casteljau at t clamped to 0..1; t 0.5 on (0,0), (5,10), (10,0) gives
            // p01 (2.5,5), p11 (7.5,5) and the shared point p10 (5,5).
            splitRange = Mathf.Clamp01(splitRange);
            var splitComplement = 1f - splitRange;

            var p00 = controlPoints.P0;
            var p01 = splitComplement * p00 + splitRange * controlPoints.P1;

            var p02 = controlPoints.P2;
            var p11 = splitComplement * controlPoints.P1 + splitRange * p02;

            var p10 = splitComplement * p01 + splitRange * p11;
            // The right half starts exactly where the left half ends.
            var p20 = p10;

            var leftSegmentControlPoints = new QuadraticBezierControlPoints()
            {
                P0 = p00,
                P1 = p01,
                P2 = p10
            };

            var rightSegmentControlPoints = new QuadraticBezierControlPoints()
            {
                P0 = p20,
                P1 = p11,
                P2 = p02
            };

            QuadraticBezierControlPoints[] result = { leftSegmentControlPoints, rightSegmentControlPoints };
            return result;
        }

        public static CubicBezierControlPoints EvaluateCubicBezierControlPointsFromQuadratic(QuadraticBezierControlPoints controlPoints)
        {
            // Degree elevation: the inner cubic points lie two thirds of the way from each end
            // toward the quadratic's middle point, so the curve is unchanged.
            var P0 = controlPoints.P0;
            var P1 = controlPoints.P0 + 2f * (controlPoints.P1 - controlPoints.P0) / 3f;
            var P2 = controlPoints.P1 + (controlPoints.P2 - controlPoints.P1) / 3f;
            var P3 = controlPoints.P2;

            var result = new CubicBezierControlPoints()
            {
                P0 = P0,
                P1 = P1,
                P2 = P2,
                P3 = P3
            };

            return result;
        }
    }
}
