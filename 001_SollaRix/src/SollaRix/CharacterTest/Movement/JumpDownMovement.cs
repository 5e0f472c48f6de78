/*
 * Places the transform at the maximum jump height and lowers it by UpSpeed times frame time each
 * Move until world y reaches 0, where it is clamped and marked finished. With UpSpeed 5 and a
 * height of 10, the descent takes 2 s.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class JumpDownMovement : IMovement
    {
        public bool IsElapsed { get; private set; }

        public void Start(Transform transform, MovementArgs args)
        {
            IsElapsed = false;
            var position = transform.position;
            position.y = args.MaxJumpHeight;
            transform.position = position;
        }

        public void Move(Transform transform, MovementArgs args)
        {
            var position = transform.position;

            position.y -= args.UpSpeed * args.DeltaTime;

            if (position.y <= 0)
            {
                IsElapsed = true;
                position.y = 0;
            }

            transform.position = position;
        }

        public void Stop(Transform transform, MovementArgs args)
        {
        }
    }
}
