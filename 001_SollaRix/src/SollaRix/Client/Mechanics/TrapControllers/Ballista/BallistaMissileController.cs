/*
 * Drives one pooled ballista bolt. Shoot places it at the launcher and starts MissileProcessor,
 * which waits for the animator to reach the Roll state and then moves the bolt each physics step.
 * The flight ends when the bolt has flown MaxDistance or when OnTriggerEnter has recorded an
 * obstacle that has a UnitTrapDestructor. Explode then damages that obstacle, plays the explosion
 * and hides the bolt so the owning trap can reuse it. MissileSettings must be assigned before the
 * first Shoot, and ResetMissile rewinds the animator between flights.
 */
using UnityEngine;
using System.Collections;
using SollaRix.Client.UI;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Traps;

namespace SollaRix.Client.Mechanics.TrapControllers.Ballista
{
    public sealed class BallistaMissileController : TrapMissileControllerBase
    {
        private const int HitDetectionFramesNumber = 10;

        public BallistaMissileContainer TrapSettingsTunable;

        /// <summary>
        /// Full-path state hash, compared with nameHash in MissileProcessor; the bolt does not move
        /// until the animator is in this state.
        /// </summary>
        private int _rollStateHash = Animator.StringToHash("Base Layer.Roll");
        private int _activateTriggerHash = Animator.StringToHash("Activate");
        private int _resetTriggerHash = Animator.StringToHash("Reset");

        // Move Effect Settings
        public BallistaMissileMoveEffectSettings MoveEffectSettings;

        // Explode Effect Settings
        public BallistaMissileExplodeEffectSettings ExpolodeEffectSettings;

        // Common
        private Vector3 _startPosition;
        private Vector3 _movenentDirection;
        private float _currentDistance;
        private BallistaMissileContainer _settings;
        private ITrapDestructor _obstacle;
        private float _hitDetectionDistance;
        private bool _detectHits;
        private float _ratingDamage;

        // Animation
        private Animator _animator;

        #region Public Properties

        /// <summary>
        /// Write-only; a null value falls back to TrapSettingsTunable. The bonus is computed once
        /// here from the castle defence rating: factor 0.5 and rating 40 add 20 to Damage on every
        /// hit.
        /// </summary>
        public BallistaMissileContainer MissileSettings
        {
            set
            {
                _settings = value;
                if (_settings == null)
                {
                    Debug.LogWarning(string.Format("BallistaMissileController: Cant extract settings container with object of type: {0}", TrapSettings.GetType()));
                    _settings = TrapSettingsTunable;
                }
                _ratingDamage = _settings.DefenceRatingFactor * global::Assets.Scripts.Client.Mechanics.DefenceRating.DefenceRatingManager.CastleDerfenceRating;
            }
        }

        internal float ToFinishDisatnceNormalized { get { return _currentDistance / _settings.MaxDistance; } }

        #endregion

        /// <summary>
        /// The explode effect instantiates its own object here, so it exists before the first
        /// Shoot.
        /// </summary>
        void Awake()
        {
            MoveEffectSettings.Initialize(this);
            ExpolodeEffectSettings.Initialize(this);
            _animator = gameObject.GetComponent<Animator>();
        }

        /// <summary>
        /// The explosion object is created without a parent, so it is destroyed explicitly together
        /// with the bolt.
        /// </summary>
        void OnDestroy() { ExpolodeEffectSettings.Destroy(); }

        public override void ArmTrap() { }

        /// <summary>
        /// Clears any pending Activate and fires Reset, so a reused bolt's animator starts from its
        /// initial state before Shoot sets Activate again.
        /// </summary>
        public void ResetMissile() {

            _animator.ResetTrigger(_activateTriggerHash);
            _animator.SetTrigger(_resetTriggerHash);
        }

        /// <summary>
        /// The object is activated first because a coroutine cannot start on an inactive
        /// GameObject. The launcher's forward is captured once, so the bolt flies straight even if
        /// the launcher moves later.
        /// </summary>
        public override void Shoot(Transform launcher)
        {
            gameObject.SetActive(true);
            MoveEffectSettings.Enable(this);
            _startPosition = launcher.position;
            _movenentDirection = launcher.forward;
            StartCoroutine(MissileProcessor());
            _animator.SetTrigger(_activateTriggerHash);
        }

        private IEnumerator MissileProcessor()
        {
            _obstacle = null;
            _detectHits = true;
            _currentDistance = _settings.MaxDistance;
            transform.position = _startPosition;
            var transf = transform;
            float flyedDistance = (_startPosition - transf.position).sqrMagnitude;
            // Squared distances avoid a square root each step: MaxDistance 20 gives 400, so the
            // loop runs until the bolt is at least 20 units from the launch point.
            float targetDistance = _settings.MaxDistance * _settings.MaxDistance;
            bool firstTimeRoll = true;
            while (flyedDistance < targetDistance)
            {
                var currentAnimatorState = _animator.GetCurrentAnimatorStateInfo(0);
                // Until the Activate transition reaches Roll, the bolt waits one frame at a time
                // without moving.
                if (currentAnimatorState.nameHash != _rollStateHash)
                {
                    yield return null;
                    continue;
                }

                // On the first Roll frame the bolt jumps 4.5 units along its own forward axis, and
                // this jump counts toward the distance flown.
                if (firstTimeRoll)
                {
                    transform.position += 4.5f * transform.forward;
                    firstTimeRoll = false;
                }

                // An explosion from the previous flight is still playing, so this flight ends
                // without calling Explode.
                if (ExpolodeEffectSettings.IsEnabled)
                    yield break;
                if (_obstacle != null && _obstacle.UnitTrapDestructor != null)
                    break;

                // The obstacle is cleared every step, so only a hit reported during the last wait
                // stops the flight.
                _obstacle = null;
                // For example, Speed 30 with a 0.02 s step moves the bolt 0.6 units.
                float frameDistance = _settings.Speed * Time.deltaTime;
                transform.position += _movenentDirection * frameDistance;
                flyedDistance = (_startPosition - transf.position).sqrMagnitude;
                yield return new WaitForFixedUpdate();
            }
            // _currentDistance still holds MaxDistance here, so with a positive MaxDistance the
            // recorded obstacle, or null after a miss, is passed to Explode. Hits are ignored only
            // after Explode returns.
            Explode(_currentDistance > 0 ? _obstacle : null);
            _detectHits = false;
        }

        /// <summary>
        /// Keeps the first MonoBehaviour that is an ITrapDestructor with a UnitTrapDestructor; any
        /// other collider leaves _obstacle unchanged.
        /// </summary>
        private void OnTriggerEnter(Collider col)
        {
            if (!_detectHits)
                return;
            var components = col.transform.GetComponents<MonoBehaviour>();
            foreach (var mono in components)
            {
                var item = mono as ITrapDestructor;
                if (item == null || item.UnitTrapDestructor == null) continue;
                _obstacle = item;
                break;
            }
        }

        /// <summary>
        /// While the explosion is still running, the bolt is only hidden, with no damage and no new
        /// effect. Otherwise a unit loses Damage plus the rating bonus, and other destroyers get
        /// OnCollision. The explosion plays at the bolt's position even after a miss.
        /// </summary>
        void Explode(ITrapDestructor destroyer)
        {
            if (ExpolodeEffectSettings.IsEnabled)
            {
                gameObject.SetActive(false);
                return;
            }
            if (destroyer != null)
            {
                var destroyableTrap = destroyer.UnitTrapDestructor;
                if (destroyableTrap != null)
                {
                    destroyableTrap.UpdateHealth(- (_settings.Damage + _ratingDamage), this);
                    destroyableTrap.EnableBallistaDamageEffect(transform.position);
                }
                else destroyer.OnCollision(GetComponent<Collider>());
            }
            ExpolodeEffectSettings.Enable(this);
            MoveEffectSettings.Disable(this);
            gameObject.SetActive(false);
            MusicManager.PlayTrapBallistaArrowDestructionSound(transform.position);
        }
        protected override void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source) { }
        protected override void DestroyerCollisionExit(ITrapDestructor destroyer, Collider source) { }
    }
}
