/*
 * Inspector-tuned front end for a movement loop that it adds to its own object in Awake. Each
 * frame it copies the speed, jump and turn settings into the loop's MovementArgs. Its public
 * methods start straight, idle or jump movements on that loop.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class CharacterMovementController : MonoBehaviour
    {
        [SerializeField, Range(0, 100)]
        private float _forwardSpeed = 15;

        [Range(0, 10), SerializeField]
        private float _upSpeed = 5;

        [SerializeField, Range(0, 25)]
        private float _maxJumpHeight = 10;

        [Range(0, 25), SerializeField]
        private float _turnRadius = 8;
        private MovementLoopComponent _movementLoop;
        /// <summary>
        /// The straight and stand movements are shared singletons with no per-use state. The jump
        /// movements are separate instances because each keeps its own elapsed flag.
        /// </summary>
        private readonly StraightMovement _straight = StraightMovement.Instance;
        private readonly StandMovement _idle = StandMovement.Instance;
        private readonly JumpUpMovement _jumpUp = new JumpUpMovement();
        private readonly JumpDownMovement _jumpDown = new JumpDownMovement();

        private void Awake()
        {
            _movementLoop = gameObject.AddComponent<MovementLoopComponent>();
        }

        private void Update()
        {
            // MovementArgs is a struct, so this copy is edited and then written back; editing the
            // property's result directly would not change the loop.
            var movementArgs = _movementLoop.MovementArgs;
            movementArgs.ForwardSpeed = _forwardSpeed;
            movementArgs.UpSpeed = _upSpeed;
            movementArgs.MaxJumpHeight = _maxJumpHeight;
            movementArgs.TurnRadius = _turnRadius;
            _movementLoop.MovementArgs = movementArgs;
        }

        public void Straight()
        {
            _movementLoop.StartMovement(_straight);
        }

        public void Idle()
        {
            // Every running movement, including jumps and turns, is stopped first, leaving only
            // the stand movement, which never ends on its own.
            _movementLoop.StopAllMovements();
            _movementLoop.StartMovement(_idle);
        }

        public void JumpUp()
        {
            _movementLoop.StartMovement(_jumpUp);
        }

        public void JumpDown()
        {
            _movementLoop.StartMovement(_jumpDown);
        }
    }
}
