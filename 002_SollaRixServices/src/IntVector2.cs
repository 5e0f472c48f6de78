/*
 * Integer grid coordinate on the X/Z plane, serializable with protobuf, with value equality,
 * arithmetic operators, quarter-turn rotation and named direction constants. ListExtensions adds
 * linear searches over lists and arrays of vectors, structures and ints. Equality is
 * component-wise throughout, so the operators, Equals and the searches agree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services
{
	#region struct

	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct IntVector2 : IEquatable<IntVector2>
	{
		#region public fields

		public int X;
		public int Z;

		#endregion

		#region constructor

		public IntVector2(int x, int z)
		{
			X = x;
			Z = z;
		}

		#endregion

		#region public static properties

		public static readonly IntVector2 Zero = new IntVector2(0, 0);
		public static readonly IntVector2 One = new IntVector2(1, 1);
		public static readonly IntVector2 Forward = new IntVector2(0, 1);
		public static readonly IntVector2 Backward = new IntVector2(0, -1);
		public static readonly IntVector2 Right = new IntVector2(1, 0);
		public static readonly IntVector2 Left = new IntVector2(-1, 0);
		public static readonly IntVector2 MaxValue = new IntVector2(int.MaxValue, int.MaxValue);
		public static readonly IntVector2 MinValue = new IntVector2(int.MinValue, int.MinValue);
		/// <summary>
		/// Ordered so each entry is the previous one turned by Rotate(1): Forward (0, 1) becomes
		/// Right (1, 0), then Backward, then Left.
		/// </summary>
		public static readonly IntVector2[] GridDirections = {Forward, Right, Backward, Left};

		#endregion

		#region public methods

		public bool Equals(IntVector2 other)
		{
			return X == other.X && Z == other.Z;
		}

		/// <summary>
		/// Clamps each component to -1..1 in place and returns the changed copy; for example, (5,
		/// -3) becomes (1, -1) and (0, 2) becomes (0, 1). Because it mutates, calling it on a
		/// readonly field acts on a temporary copy and leaves the field unchanged.
		/// </summary>
		public IntVector2 ChopOff()
		{
			if (X > 1) X = 1;
			else if (X < -1) X = -1;
			if (Z > 1) Z = 1;
			else if (Z < -1) Z = -1;
			return this;
		}

		/// <summary>
		/// Turns by the given number of quarter turns, in the order of GridDirections. Only 0 to 3
		/// are accepted; any other byte throws NotImplementedException. For example, rotation 3
		/// maps (2, 1) to (-1, 2).
		/// </summary>
		public IntVector2 Rotate(byte rotation)
		{
			switch (rotation)
			{
				case 0:
					return this;
				case 1:
					return new IntVector2(Z, -X);
				case 2:
					return new IntVector2(-X, -Z);
				case 3:
					return new IntVector2(-Z, X);
				default:
					throw new NotImplementedException();
			}
		}

		public IntVector2 Abs()
		{
			return new IntVector2(Math.Abs(X), Math.Abs(Z));
		}

		public int SqrMagnitude()
		{
			return X*X + Z*Z;
		}

		public int Dot(IntVector2 other)
		{
			return Dot(this, other);
		}

		#endregion

		#region override methods

		public override string ToString()
		{
			return string.Format("x:{0} z:{1}", X, Z);
		}

		public override bool Equals(object obj)
		{
			return obj is IntVector2 && Equals((IntVector2) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 spreads X before the XOR with Z, and unchecked lets the
				// product wrap instead of throwing. For example, (1, 2) hashes to 397 ^ 2 = 399.
				return (X*397) ^ Z;
			}
		}

		#endregion

		#region public static methods

		#region public operators methods

		public static bool operator ==(IntVector2 one, IntVector2 two)
		{
			return one.X == two.X && one.Z == two.Z;
		}

		public static bool operator !=(IntVector2 one, IntVector2 two)
		{
			return !(one == two);
		}

		public static IntVector2 operator *(IntVector2 one, IntVector2 two)
		{
			IntVector2 result = new IntVector2(one.X*two.X, one.Z*two.Z);
			return result;
		}

		public static IntVector2 operator +(IntVector2 one, IntVector2 two)
		{
			IntVector2 result = new IntVector2(one.X + two.X, one.Z + two.Z);
			return result;
		}

		public static IntVector2 operator -(IntVector2 one, IntVector2 two)
		{
			IntVector2 result = new IntVector2(one.X - two.X, one.Z - two.Z);
			return result;
		}

		public static IntVector2 operator -(IntVector2 v)
		{
			return new IntVector2(-v.X, -v.Z);
		}

		#endregion

		public static int Dot(IntVector2 v1, IntVector2 v2)
		{
			return (v1.X*v2.X) + (v1.Z*v2.Z);
		}

		/// <summary>
		/// Compares by X + Z, not per component, and returns v2 on a tie; for example, Min((3, 0),
		/// (1, 1)) is (1, 1) because 2 &lt; 3.
		/// </summary>
		public static IntVector2 Min(IntVector2 v1, IntVector2 v2)
		{
			return (v1.X + v1.Z) < (v2.X + v2.Z)
				? v1
				: v2;
		}

		/// <summary>
		/// Uses the same sum rule as Min and also returns v2 when the sums are equal.
		/// </summary>
		public static IntVector2 Max(IntVector2 v1, IntVector2 v2)
		{
			return (v1.X + v1.Z) > (v2.X + v2.Z)
				? v1
				: v2;
		}

		#endregion
	}

	#endregion

	#region public extensions static methods

	public static class ListExtensions
	{
		/// <summary>
		/// Linear O(n) search; a null list is reported as not containing v.
		/// </summary>
		public static bool SafeContains(this IList<IntVector2> list, IntVector2 v)
		{
			return list.SafeIndexOf(v) >= 0;
		}

		public static int SafeIndexOf(this IList<IntVector2> list, IntVector2 v)
		{
			if (list == null) return -1;
			for (int i = 0, count = list.Count; i < count; i++)
			{
				if (list[i] == v) return i;
			}
			return -1;
		}

		public static bool SafeContains(this IList<Structure> list, Structure structure)
		{
			return list.SafeIndexOf(structure) >= 0;
		}

		/// <summary>
		/// A match needs equal Id, Position, Rotation and Type; the strings compare by value.
		/// </summary>
		public static int SafeIndexOf(this IList<Structure> list, Structure structure)
		{
			if (list != null)
			{
				for (int i = 0, count = list.Count; i < count; i++)
				{
					Structure context = list[i];
					if (context.Id == structure.Id
					    && context.Position == structure.Position
					    && context.Rotation == structure.Rotation
					    && context.Type == structure.Type) return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The array must not be null; this overload has no null guard.
		/// </summary>
		public static int SafeIndexOf(this IntVector2[] array, IntVector2 v)
		{
			for (int i = 0, count = array.Length; i < count; i++)
			{
				if (array[i] == v) return i;
			}
			return -1;
		}

		public static int SafeIndexOf(this IList<int> list, int value)
		{
			if (list == null) return -1;
			for (int i = 0, count = list.Count; i < count; i++)
			{
				if (list[i] == value) return i;
			}
			return -1;
		}
	}

	#endregion
}
