/*
 * Mirror of the jump-down movement. Start puts the transform at world y 0, and each Move raises it
 * by UpSpeed times frame time until it reaches MaxJumpHeight.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class JumpUpMovement : IMovement
    {
        bool IMovement.IsElapsed
        {
            get { return IsElapsed; }
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
            IsElapsed = false;
            var position = transform.position;
            position.y = 0;
            transform.position = position;
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
            var position = transform.position;
            position.y += args.UpSpeed * args.DeltaTime;
            
            // Overshoot is clamped; for example, y 9.9 plus a step of 0.2 stops at 10 and finishes
            // the movement.
            if (position.y >= args.MaxJumpHeight)
            {
                IsElapsed = true;
                position.y = args.MaxJumpHeight;
            }

            transform.position = position;
        }

        void IMovement.Stop(Transform transform, MovementArgs args)
        {
        }

        private bool IsElapsed { get; set; }
    }
}
