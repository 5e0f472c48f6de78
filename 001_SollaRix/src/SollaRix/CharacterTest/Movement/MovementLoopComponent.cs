/*
 * Runs a list of movements against a target transform, which defaults to this object's own.
 * StartMovement adds a movement once and starts it on every call. Update calls Move on each
 * movement in order and drops those that report elapsed. StopMovement and StopAllMovements remove
 * movements and call their Stop. Several movements can run in the same frame, such as straight
 * motion together with a turn.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public class MovementLoopComponent : MonoBehaviour
    {
        [SerializeField]
        private Transform _targetTransform;

        [SerializeField]
        private MovementArgs _movementArgs;

        private readonly LinkedList<IMovement> _movements = new LinkedList<IMovement>();

        public Transform MovementTarget
        {
            get
            {
                // The target is resolved lazily, so an unassigned target falls back to this
                // object's transform.
                if (_targetTransform == null)
                {
                    _targetTransform = transform;
                }
                return _targetTransform;
            }
        }

        public MovementArgs MovementArgs
        {
            get { return _movementArgs; }
            set { _movementArgs = value; }
        }

        public ICollection<IMovement> Movements
        {
            get { return _movements; }
        }

        private void Update()
        {
            var node = _movements.First;
            while (node != null)
            {
                // Next is read before any removal, so the walk continues after the current node is
                // removed.
                var next = node.Next;
                var movement = node.Value;

                // Защита от удалённых объектов в списке
                if (movement != null)
                {
                    movement.Move(MovementTarget, _movementArgs);
                    if (movement.IsElapsed)
                    {
                        // Finished movements are removed without calling Stop; Stop runs only for
                        // movements removed through the stop methods.
                        _movements.Remove(node);
                    }
                }
                else
                {
                    _movements.Remove(node);
                }
                node = next;
            }
        }

        public void StartMovement(IMovement movement)
        {
            if (!_movements.Contains(movement))
            {
                _movements.AddLast(movement);
            }
            // Start also runs for a movement that is already in the list, which restarts it in
            // place instead of adding a duplicate.
            movement.Start(MovementTarget, MovementArgs);
        }

        public void StopMovement(IMovement movement)
        {
            if (_movements.Remove(movement))
            {
                movement.Stop(MovementTarget, MovementArgs);
            }
        }

        public void StopAllMovements()
        {
            var node = _movements.First;
            while (node != null)
            {
                var next = node.Next;
                // Each node is removed before its Stop runs, so Stop sees the movement already out
                // of the list.
                _movements.Remove(node);

                var movement = node.Value;
                if (movement != null)
                {
                    movement.Stop(MovementTarget, MovementArgs);
                }

                node = next;
            }
        }

        /// <summary>
        /// A null loop or movement is ignored and the loop is returned, which allows writing loop
        /// += movement.
        /// </summary>
        public static MovementLoopComponent operator +(MovementLoopComponent loop, IMovement movement)
        {
            if (loop != null && movement != null)
            {
                loop.StartMovement(movement);
            }
            return loop;
        }

        public static MovementLoopComponent operator -(MovementLoopComponent loop, IMovement movement)
        {
            if (loop != null && movement != null)
            {
                loop.StopMovement(movement);
            }
            return loop;
        }
    }
}
