/*
 * Spins the Slicer every frame and moves it back and forth between two points. The points are
 * MinPoint and MaxPoint, given as offsets from this object's position. It first heads for
 * MinPoint. Once within 0.3 units of the target, it switches to the other point.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics
{
	[AddComponentMenu("SollaRix/Traps/Slicer")]
	public sealed class TrapSlicerMover : MonoBehaviour
	{
		public Transform Slicer;

		public Vector3 MaxPoint;
		public Vector3 MinPoint;

		public float RotateSpeed;
		public float MoveSpeed;

		public bool DrawGizmos;

		private Vector3 _targetPoint;

		private Transform _frame;
		private bool _up;

		private void Start()
		{
			_frame = transform;
			_targetPoint = _frame.position + MinPoint;
		}

		private void Update()
		{
			Slicer.Rotate(Vector3.forward, RotateSpeed * Time.deltaTime);

			if (Vector3.Distance(Slicer.position, _targetPoint) < 0.3f) {
				// The target is rebuilt from the current frame position, so moving the trap moves
				// both ends.
				_targetPoint = _up ? MinPoint : MaxPoint;
				_targetPoint += _frame.position;
				_up = !_up;
			}

			var delta = _targetPoint - Slicer.position;
			// Moves a fixed MoveSpeed × deltaTime per frame toward the target.
			var a = delta.normalized * MoveSpeed * Time.deltaTime;

			Slicer.position += a;
		}

		private void OnDrawGizmos()
		{
			if (DrawGizmos) {
				// Falls back to transform before Start has cached _frame, so gizmos draw in the
				// editor.
				var frame = _frame != null ? _frame : transform;
				Gizmos.color = Color.yellow;
				Gizmos.DrawLine(frame.position + MinPoint, frame.position + MaxPoint);
			}
		}
	}
}
