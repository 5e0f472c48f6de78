/*
 * Describes a stretch of ground between two points that carries an effect, and shows it with a
 * flat plane primitive laid along that stretch. The struct holds a reference to the indicator
 * GameObject, so copies share it and Destroy on any copy removes it.
 */
using UnityEngine;

namespace SollaRix.Client.Character {

	internal struct PathUnderEffect {

		public enum EffectType {

			Freezed

		}

		private readonly Vector3 _startPos;

		private readonly Vector3 _endPos;

		public readonly EffectType Effect;

		private GameObject _effectIndicator;

		internal PathUnderEffect(Vector3 effectStartPos, Vector3 effectTerminationPos, EffectType effectType) {
			this.Effect = effectType;

			this._startPos = effectStartPos;
			this._endPos = effectTerminationPos;

			this._effectIndicator = GameObject.CreatePrimitive(PrimitiveType.Plane);
			// The indicator sits at the midpoint, lifted 0.2 units above the ground.
			this._effectIndicator.transform.position = ((effectStartPos + effectTerminationPos) / 2f) + (Vector3.up * 0.2f);
			this._effectIndicator.transform.rotation = Quaternion.LookRotation((effectTerminationPos - effectStartPos).normalized);

			// A Unity plane primitive is 10 units long, so scaling z by a tenth of the distance
			// matches the segment: from (0,0,0) to (0,0,20) gives scale 2, which is 20 units.
			this._effectIndicator.transform.localScale = new Vector3(1, 1, Vector3.Distance(effectTerminationPos, effectStartPos) * 0.1f);
		}

		internal bool IsInFreezedRange(UnitController controller) {
			// The dot product is negative when the two vectors to the ends point more than 90
			// degrees apart, meaning the unit lies inside the sphere whose diameter is the
			// segment. With ends (0,0,0) and (10,0,0), (5,0,0) gives -25 (inside), while (5,0,6)
			// gives 11 (outside).
			return Vector3.Dot(this._startPos - controller.transform.position, this._endPos - controller.transform.position) < 0;
		}

		/// <summary>
		/// Draws the segment 3 units up with Debug.DrawLine, so it appears only in editor views.
		/// </summary>
		internal void DrawGizmo() { Debug.DrawLine(this._startPos + Vector3.up * 3, this._endPos + Vector3.up * 3, Color.blue * 2); }

		internal void Destroy() { Object.Destroy(this._effectIndicator); }
	}
}
