/*
 * Drives the boulder of a boulder trap. It remembers its starting parent and local position so
 * that ArmTrap can put it back, and Shoot detaches it and starts the fall coroutine by name.
 * Through OnTriggerEnter, any trap controller it touches receives it as a destroyer. When it hits
 * a unit, DestroyerCollisionEnter deals TrapController.Damage plus a stun whose length depends on
 * whether it is falling or moving. The _destroyed flag limits each armed boulder to one unit.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers.Boulder
{
    [RequireComponent(typeof(SphereCollider))]
    public sealed class BoulderController : TrapMissileControllerBase
    {
        private const string FallCoroutineName = "BoulderFallCoroutine";
        private const string MoveCoroutineName = "BoulderMoveCoroutine";

        public BoulderTrapController TrapController;
        [HideInInspector]
        public Vector3 MoveDirection;

        // Local
        private Vector3 _startLocalPosition;
        private Transform _startParent;
        private bool _falling, _moving, _destroyed;

        public float Radius { get; private set; }

        private void Awake()
        {
            if (TrapController == null)
                Debug.LogError("TrapController reference missing", gameObject);

            _startLocalPosition = transform.localPosition;
            _startParent = transform.parent;
            var sphere = GetComponent<Collider>() as SphereCollider;
            // Only the local z scale is used: radius 0.5 with scale z 2 gives 1.
            if (sphere)
                Radius = sphere.radius * transform.localScale.z;
        }

        private void OnEnable()
        {
            if (_destroyed)
                gameObject.SetActive(false);
        }

        public override void ArmTrap()
        {
            transform.parent = _startParent;
            transform.localPosition = _startLocalPosition;
            _falling = _moving = _destroyed = false;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Starting a coroutine by string needs a method on this class named exactly as
        /// FallCoroutineName; the launcher argument is not used.
        /// </summary>
        public override void Shoot(Transform launcher)
        {
            transform.parent = null;
            StartCoroutine(FallCoroutineName);
        }

        protected override void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source)
        {
            if (destroyer != null)
            {
                var unit = destroyer as UnitController;
                if (unit != null)
                {
                    // Once the boulder has hit a unit, later contacts are ignored until ArmTrap
                    // clears the flag.
                    if (_destroyed) return;

                    var chainEffect = unit.Effects.Find<TrapEffects.Specific.ChainTrapEffect>();
                    if (_falling)
                    {
                        unit.DealDamage(TrapController.Damage);
                        unit.Effects.Discard<TrapEffects.General.FreezeEffect>();
                        // A unit being dragged by an active chain is damaged but not stunned.
                        if (chainEffect == null || !chainEffect.IsDragging)
                        {
                            var effect = unit.Effects.Create<TrapEffects.Specific.BoulderStunEffect>(true);
                            effect.EffectTime = TrapController.BoulderFallStunTime;
                            unit.Effects.Apply(effect);
                        }
                        _destroyed = true;
                        // A falling hit hides the boulder; a moving hit below marks it spent but
                        // leaves it visible.
                        gameObject.SetActive(false);
                    }
                    else if (_moving)
                    {
                        unit.DealDamage(TrapController.Damage);
                        if (chainEffect == null || !chainEffect.IsDragging)
                        {
                            var effect = unit.Effects.Create<TrapEffects.Specific.BoulderStunEffect>(true);
                            effect.EffectTime = TrapController.BoulderMoveStunTime;
                            unit.Effects.Apply(effect);
                        }
                        _destroyed = true;
                    }
                }
            }
        }

        protected override void DestroyerCollisionExit(ITrapDestructor destructor, Collider source) { }

        /// <summary>
        /// Every TrapControllerBase on the other collider gets DestroyerCollisionEnter with this
        /// boulder as the destroyer.
        /// </summary>
        private void OnTriggerEnter(Collider source)
        {
            var destructables = source.GetComponents<TrapControllerBase>();
            for (int ctr = 0, count = destructables.Length; ctr < count; ctr++)
            {
                IDestructableTrap destructable = destructables[ctr];
                if (destructable != null)
                {
                    destructable.DestroyerCollisionEnter(this, source);
                }
            }
        }
    }
}
