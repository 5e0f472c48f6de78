/*
 * Adds a fixed yaw angle to the transform in one step and marks itself finished at once, so the
 * movement loop drops it on its next update after a Move that does nothing.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class InstantRotateMovement : IMovement
    {
        private readonly float _angle;

        bool IMovement.IsElapsed
        {
            get { return IsElapsed; }
        }

        public InstantRotateMovement(float angle)
        {
            _angle = angle;
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
            Vector3 euler = transform.rotation.eulerAngles;
            euler.y += _angle;
            transform.rotation = Quaternion.Euler(euler);
            IsElapsed = true;
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
        }

        void IMovement.Stop(Transform transform, MovementArgs args)
        {
        }

        private bool IsElapsed { get; set; }
    }
}
