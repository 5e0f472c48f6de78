/*
 * Runs a ballista trap that fires pooled bolts at units. ArmTrap picks the settings and measures
 * how far the firing lane is clear. FixedUpdate casts three rays each physics step and switches
 * _state to Shooting when it finds a visible unit. While that state holds, TrapProcessor fires one
 * bolt per LauncherShootingPeriod. Any destroyer that touches the trap disables it, notifies the
 * raid controller and plays its destruction effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SollaRix.Client.Character.Ultimates;
using SollaRix.Client.Extensions;
using Assets.Scripts.Client.Mechanics.DefenceRating;
using Assets.Scripts.Client.Mechanics.TrapControllers;
using SollaRix.Services.Containers.Traps;
using SollaRix.Client.UI;

namespace SollaRix.Client.Mechanics.TrapControllers.Ballista
{
    public sealed class BallistaTrapController : ThrowingTrapControllerBase
    {
        internal enum State { Shooting, Wating }

        [SerializeField]
        GameObject MissilePrototype;
        [SerializeField]
        GameObject LaunchPosition;
        [SerializeField]
        GameObject Launcher;
        [SerializeField]
        BallistaTrapContainer TrapSettingsTunable;
        [SerializeField]
        Vector3 _raycastHitHithPositionWeights = new Vector3(0.5f, 2, 4);

        /// <summary>
        /// DestructEffectSettings
        /// </summary>
        [SerializeField]
        BallistaTrapEffectSettings DestructEffectSettings;

        [SerializeField]
        TrapEffects.General.TrapDestructionEffect DestructionEffect;

        /// <summary>
        /// Bolts created by this trap; they are parented to the trap's parent, so OnDestroy removes
        /// them explicitly.
        /// </summary>
        private readonly List<BallistaMissileController> _missiles = new List<BallistaMissileController>();
        private State _state = State.Wating;
        /// <summary>
        /// Set when a destroyer hits the trap; OnEnable keeps the trap hidden until ArmTrap clears
        /// it.
        /// </summary>
        private bool _destoyed;
        /// <summary>
        /// Limits the obstacle marker object to one per controller, however often ArmTrap runs.
        /// </summary>
        private bool _createOnce = true;
        private Animator _launcherAnimator;
        private readonly int _activateTriggerHash = Animator.StringToHash("Activate");

        private BallistaTrapContainer _settings;
        private float _activationDistance;
        private float _ratingDamage;

        /// <summary>
        /// Each missing reference logs an error and returns early, which skips the effect
        /// initialization below it.
        /// </summary>
        private void Awake()
        {
            if (MissilePrototype == null)
            {
                Debug.LogError("BallistaTrapController: No MissilePrototype found");
                return;
            }
            if (LaunchPosition == null)
            {
                Debug.LogError("BallistaTrapController: No LaunchPosition found");
                return;
            }
            if (Launcher == null)
            {
                Debug.LogError("BallistaTrapController: No Launcher found");
                return;
            }
            _launcherAnimator = Launcher.GetComponent<Animator>();
            if (_launcherAnimator == null)
            {
                Debug.LogError("BallistaTrapController: No LauncherAnimator found");
                return;
            }
            DestructionEffect.Inintialize(this);
            DestructEffectSettings.Initialize(this);
        }

        void OnEnable()
        {
            if (_destoyed)
                gameObject.SetActive(false);
        }

        /// <summary>
        /// Deactivation also stops TrapProcessor, because coroutines end on inactive objects, so
        /// the trap drops back to Wating.
        /// </summary>
        void OnDisable() { _state = State.Wating; }

        void OnDestroy()
        {
            for (var i = 0; i < _missiles.Count; i++)
            {
                if (_missiles[i] == null)
                    continue;
                Destroy(_missiles[i].gameObject);
                _missiles[i] = null;
            }
            _missiles.Clear();
        }

        /// <summary>
        /// Before the first ArmTrap, _activationDistance is still 0.
        /// </summary>
        private IEnumerable<RaycastHit> CalculateRaycastHit(float positionOffset) { return transform.CalculateRaycastHits(positionOffset, _activationDistance); }

        private void FixedUpdate()
        {
            var outwardHits = CalculateRaycastHit(_raycastHitHithPositionWeights.x);
            var middleHits = CalculateRaycastHit(_raycastHitHithPositionWeights.y);
            var inwardHits = CalculateRaycastHit(_raycastHitHithPositionWeights.z);
            // Hits are merged in the order inward, middle, outward before a unit is picked from
            // them.
            var data = new List<RaycastHit>(inwardHits);
            data.AddRange(middleHits);
            data.AddRange(outwardHits);
            if (data.Count <= 0)
            {
                _state = State.Wating;
                return;
            }

            var target = data.GetRaycastHit<UnitController>();
            if (target.transform != null)
            {
                var playerController = target.transform.GetComponent<UnitController>();
                // A unit with an enabled InvisibilityUltimate is ignored, so the ballista does not
                // fire at it.
                if (playerController.ChampionUltimate is InvisibilityUltimate && playerController.ChampionUltimate.IsEnabled)
                    _state = State.Wating;
                else
                    _state = State.Shooting;
            }
            else _state = State.Wating;
        }

        public override void ArmTrap()
        {
            // Server settings are used only when UseServerSettings is on and TrapSettings is a
            // BallistaTrapContainer; otherwise TrapSettingsTunable is used.
            if (UseServerSettings)
            {
                _settings = TrapSettings as BallistaTrapContainer;
                if (_settings == null)
                {
                    Debug.LogWarning(string.Format("BallistaTrapController: Cant extract settings container with object of type: {0}", TrapSettings == null ? "null" : TrapSettings.GetType().ToString()));
                    _settings = TrapSettingsTunable;
                }
            }
            else
            {
                ("Not using server settings on trap: " + this).LogColored(Color.red);
                _settings = TrapSettingsTunable;
            }
            _ratingDamage = _settings.DefenceRatingFactor * DefenceRatingManager.CastleDerfenceRating;
            _destoyed = false;
            // If a TrapMissleObstacle lies within MissileMaxDistance, units are detected only up
            // to it. For example, an obstacle 12 units away with MissileMaxDistance 30 gives an
            // activation distance of 12.
            var obstacleRaycastHits = transform.CalculateRaycastHits(_raycastHitHithPositionWeights.y, _settings.MissileMaxDistance);
            var obstacleHit = obstacleRaycastHits.GetRaycastHit<TrapMissleObstacle>();
            if (obstacleHit.transform == null)
            {
                _activationDistance = _settings.MissileMaxDistance;
                Debug.Log("No obstacles found");
            }
            else
            {
                _activationDistance = (transform.position - obstacleHit.transform.position).magnitude;
                if (_createOnce)
                {
                    // An empty marker object under the map transform, placed at the obstacle and
                    // named after this trap and its ClientId.
                    var newTarget = new GameObject("Target_" + name + " ClientID: " + ClientId);
                    newTarget.transform.parent = Client.GameMap.MapManager.Instance.MapTransform;
                    newTarget.transform.position = obstacleHit.transform.position;
                    _createOnce = false;
                }
            }
            _state = State.Wating;
            StartCoroutine(TrapProcessor());
        }

        private IEnumerator TrapProcessor()
        {
            // Polls _state every frame while the component is enabled. After a shot it waits
            // LauncherShootingPeriod plus one frame, so a period of 2 s with a target that stays
            // in range gives shots a little over 2 s apart.
            while (enabled)
            {
                switch (_state)
                {
                    case State.Shooting:
                        _launcherAnimator.SetTrigger(_activateTriggerHash);
                        RaiseMissleCreated();
                        GetFreeMissile().Shoot(LaunchPosition.transform);
                        MusicManager.PlayTrapBallstaShootSound(LaunchPosition.transform.position);
                        yield return new WaitForSeconds(_settings.LauncherShootingPeriod);
                        break;
                    case State.Wating:
                        break;
                    default:
                        break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Any destroyer breaks the trap, and a UnitController destroyer also loses LauncherDamage
        /// plus the rating bonus. Deactivating the object stops FixedUpdate and TrapProcessor.
        /// </summary>
        protected override void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source)
        {
            if (destroyer != null)
            {
                var destroyableTrap = destroyer as UnitController;
                if (destroyableTrap != null)
                    destroyableTrap.SpeedRegulator.UpdateHealth(-(_settings.LauncherDamage + _ratingDamage), this);
            }
            _destoyed = true;
            gameObject.SetActive(false);
            DestructionEffect.Enable();
            SollaRix.Client.Mechanics.Raid.RaidController.Instance.OnTrapDestroyed(this);
            MusicManager.PlayTrapDestructionSound(transform.position);
        }
        
        protected override void DestroyerCollisionExit(ITrapDestructor destroyer, Collider source) { }

        /// <summary>
        /// A bolt is free only when it is hidden and its explosion has finished. Newly created
        /// bolts skip ResetMissile.
        /// </summary>
        private BallistaMissileController GetFreeMissile()
        {
            var missile = _missiles.Find(msl => !msl.gameObject.activeSelf && !msl.ExpolodeEffectSettings.IsEnabled);
            if (missile == null)
            {
                return CreateMissile();
            }
            missile.ResetMissile();
            return missile;

        }

        private BallistaMissileController CreateMissile()
        {
            // Settings are copied from the trap's container once, so a pooled bolt keeps these
            // values even if a later ArmTrap picks other settings.
            var missile = Instantiate(MissilePrototype).GetComponent<BallistaMissileController>();
            missile.MissileSettings = new BallistaMissileContainer()
            {
                Damage = _settings.MissileDamage,
                DefenceRatingFactor = _settings.DefenceRatingFactor,
                MaxDistance = _settings.MissileMaxDistance,
                Speed = _settings.MissileSpeed
            };
            missile.CatalogId = CatalogId;
            var misslTransform = missile.transform;
            // Parenting to the trap's parent rather than to the trap keeps bolts in flight active
            // when the trap is deactivated.
            misslTransform.parent = transform.parent;
            misslTransform.rotation = LaunchPosition.transform.rotation;

            _missiles.Add(missile);
            return missile;
        }
    }
}
