/*
 * Owns the floor trigger of a boulder trap. Awake sizes the BoxCollider to one tile in x and z,
 * keeping its height, and hands itself to the boulder, which reads Damage and the stun times from
 * here. ArmTrap re-arms the boulder.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers.Boulder
{
    [RequireComponent(typeof(BoxCollider))]
    public sealed class BoulderTrapController : TrapControllerBase
    {
        public int Damage;
        public float BoulderFallDelay, BoulderFallVelocity, BoulderFallStunTime;
        public float BoulderMoveDelay, BoulderMoveSpeed, BoulderMoveStunTime;
        public BoulderController Boulder;

        private BoxCollider _floorCollider;

        private void Awake()
        {
            _floorCollider = GetComponent<Collider>() as BoxCollider;
            // Without a BoxCollider, Awake returns before Boulder.TrapController is set.
            if (_floorCollider == null)
                return;

            var tile = GameConst.Instance.SizeTileVector;
            var size = _floorCollider.size;
            size.x = tile.x;
            size.z = tile.z;
            _floorCollider.size = size;

            if (!Boulder)
                Debug.LogError("Boulder reference missing", gameObject);
            else
                Boulder.TrapController = this;
        }

        public override void ArmTrap()
        {
            if (Boulder)
                Boulder.ArmTrap();
        }
        /// <summary>
        /// The floor trap itself takes no damage from destroyers.
        /// </summary>
        protected override void DestroyerCollisionEnter(ITrapDestructor otherCollider, Collider source) { }
        protected override void DestroyerCollisionExit(ITrapDestructor destructor, Collider source) { }
    }
}
