using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Mechanics.TrapControllers;
using SollaRix.Client.Character;
using SollaRix.Client.Character.Effects;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Character.Tasking;
using SollaRix.Client.Character.Tasking.Effects;
using SollaRix.Client.Mechanics.Chat;
using SollaRix.Client.Mechanics.Raid.Collectables;
using SollaRix.Client.Mechanics.TrapControllers;
using SollaRix.Services;
using SollaRix.Services.Containers.Ultimates;
using UnityEngine;

namespace SollaRix.Client
{
    /// <summary>
    /// A champion in a raid. It runs from cell to cell over the map's waypoint graph at its current
    /// speed, which follows TargetSpeed with CurrAcceleration. Its behaviour is made of tracking
    /// controllers (run, turn, jump, tumble, wall bounce, death, the ultimates...) updated once per
    /// raid frame by UpdateMovement; effects and control changes run every frame. Traps hurt it
    /// through the SpeedRegulator, and it dies when its health reaches zero.
    /// </summary>
    public sealed class UnitController : MonoBehaviour, IUnitTrapDestructor
    {
        #region nested types

        /// <summary>
        /// Order matters: the debug popup lists the names and preselects index 1.
        /// </summary>
        public enum Ultimates
        {
            None,
            Bomb,
            Dash,
            DestructiveLeap,
            Flight,
            Invisibility,
            Roar,
            ShieldBlock,
            ShieldRush,
            SnowBall,
            TimeDilation
        }

        /// <summary>
        /// The champion's prefab values.
        /// </summary>
        [Serializable]
        public sealed class UnitSettings
        {
            public int MaxHealth = 100;

            /// <summary>
            /// Running speed in world units per second, and how fast it is reached.
            /// </summary>
            public float Speed = 8f;
            public float Acceleration = 16f;

            public float JumpTime = 0.8f;
            public float JumpHeight = 2f;
            public float TumbleTime = 0.8f;
            public float TurnTime = 0.25f;
            public float WallBounceTime = 0.6f;
            public float ReturnTime = 0.5f;
            public float DeathTime = 2f;

            /// <summary>
            /// Used when the champion's catalog entry names no ultimate, with this cooldown.
            /// </summary>
            public Ultimates Ultimate = Ultimates.ShieldBlock;
            public float UltimateCooldown = 10f;
        }

        /// <summary>
        /// Health and the distances that depend on speed. Damage is ignored while the champion is
        /// invincible (paused, or shielded by an ultimate); fractions of damage are carried over
        /// until they make a whole point.
        /// </summary>
        public sealed class UnitSpeedRegulator
        {
            private readonly UnitController _unit;
            private bool _invincible;
            private int _shields;
            private float _fraction;

            public UnitSpeedRegulator(UnitController unit)
            {
                _unit = unit;
                JumpDistanceMul = 1.0f;
            }

            /// <summary>
            /// Raised on every health loss; the flag says whether the hit effect should show.
            /// </summary>
            public event Action<bool> DamageTaken;

            public float JumpDistanceMul { get; set; }

            /// <summary>
            /// Ground covered by the next jump, set from the speed by UpdateDistance.
            /// </summary>
            public float JumpDistance { get; private set; }

            public bool IsInvincible
            {
                get { return _invincible || _shields > 0; }
            }

            public void StartInvincibility()
            {
                _invincible = true;
                CharacterManager.Instance.RaiseInvincibility(true);
            }

            public void StopInvincibility()
            {
                _invincible = false;
                CharacterManager.Instance.RaiseInvincibility(false);
            }

            internal void AddShield()
            {
                _shields++;
            }

            internal void RemoveShield()
            {
                if (_shields > 0)
                {
                    _shields--;
                }
            }

            public void UpdateDistance(UnitController unit)
            {
                JumpDistance = unit.CurrSpeed * unit.Settings.JumpTime * JumpDistanceMul;
            }

            public void UpdateHealth(int healthDelta, IDestructableTrap incident, bool showEffect = true)
            {
                if (healthDelta == 0 || _unit.Death.IsActive)
                {
                    return;
                }
                if (healthDelta < 0 && IsInvincible)
                {
                    return;
                }

                _unit.CurrHealth = Mathf.Clamp(_unit.CurrHealth + healthDelta, 0, _unit.MaxHealth);

                if (healthDelta < 0)
                {
                    var handler = DamageTaken;
                    if (handler != null)
                    {
                        handler(showEffect);
                    }
                }

                CharacterManager.Instance.RaiseHealthChanged(_unit);

                if (_unit.CurrHealth <= 0)
                {
                    _unit.Die();
                }
            }

            /// <summary>
            /// -2.5 takes 2 points now and keeps -0.5 for the next hit.
            /// </summary>
            public void UpdateHealth(float healthDelta, IDestructableTrap incident, bool showEffect = true)
            {
                if (healthDelta < 0 && IsInvincible)
                {
                    return;
                }

                _fraction += healthDelta;
                var whole = (int)_fraction;
                _fraction -= whole;
                UpdateHealth(whole, incident, showEffect);
            }
        }

        #endregion

        #region serialized

        public UnitSettings Settings = new UnitSettings();

        public EffectSettings EffectSettings = new EffectSettings();

        public Renderer Renderer;

        #endregion

        #region private fields

        private readonly Dictionary<ushort, Pointer> _pointers = new Dictionary<ushort, Pointer>();
        private readonly List<TrackingController> _trackingControllers = new List<TrackingController>();
        private readonly List<TrackingController> _activeControllers = new List<TrackingController>();
        private readonly List<UltimateControllerBase> _ultimates = new List<UltimateControllerBase>();

        private Pointer _previousPointer;
        private Pointer _nextPointer;
        private IntVector2 _heading = new IntVector2 { X = 0, Z = 1 };
        private int _pendingTurn;
        private bool _running;
        private float _spentTime;
        private float _colliderHeight;

        #endregion

        #region public properties

        public event Action Killed;

        public string ChampionClass { get; private set; }

        public UnitSpeedRegulator SpeedRegulator { get; private set; }

        public CharacterControlsManager ControlsManager { get; private set; }

        public UnitEffectsManager Effects { get; private set; }

        public AnimatorController AnimatorController { get; private set; }

        public List<TrackingController> TrackingControllers
        {
            get { return _trackingControllers; }
        }

        public RunController Straight { get; private set; }
        public TurnController Turn { get; private set; }
        public StandController Stand { get; private set; }
        public FallController Fall { get; private set; }
        public JumpInController JumpIn { get; private set; }
        public JumpOutController JumpOut { get; private set; }
        public TumbleInController TumbleIn { get; private set; }
        public TumbleOutController TumbleOut { get; private set; }
        public WallBounceController WallBounce { get; private set; }
        public RunContinueTurnController BounceAndRun { get; private set; }
        public ReturnController Return { get; private set; }
        public TrapTreadmillController TrapTreadmill { get; private set; }
        public TrapElectroshockController TrapElectroshock { get; private set; }
        public DeathController Death { get; private set; }

        public InvisibilityUltimate Invisibility { get; private set; }
        public UltShieldRushController ShieldRush { get; private set; }

        /// <summary>
        /// The ultimate this champion fires on UltStart.
        /// </summary>
        public UltimateControllerBase ChampionUltimate { get; private set; }

        /// <summary>
        /// Set by a running return; called when the champion is back on its path.
        /// </summary>
        public Action ReturnFinished { get; set; }

        /// <summary>
        /// Called with the old and new target cell whenever running moves on to the next cell.
        /// </summary>
        public Action<Pointer, Pointer> PreviewNextPointerChange { get; set; }

        public int MaxHealth { get; set; }

        public int CurrHealth { get; set; }

        public float DistanceTraveled { get; private set; }

        public float Speed
        {
            get { return Settings.Speed; }
        }

        public float Acceleration
        {
            get { return Settings.Acceleration; }
        }

        public float CurrSpeed { get; set; }

        public float TargetSpeed { get; set; }

        public float CurrAcceleration { get; set; }

        public Pointer NextPointer
        {
            get { return _nextPointer; }
            set { _nextPointer = value; }
        }

        public Vector3 TargetPosition { get; set; }

        public Transform Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// Air time of a jump: the jump distance at the current speed, or the prefab's jump time
        /// scaled by JumpDistanceMul when standing.
        /// </summary>
        public float JumpTime
        {
            get
            {
                return CurrSpeed > 0.01f && SpeedRegulator.JumpDistance > 0.0f
                    ? SpeedRegulator.JumpDistance / CurrSpeed
                    : Settings.JumpTime * SpeedRegulator.JumpDistanceMul;
            }
        }

        public Quaternion HeadingRotation
        {
            get { return Quaternion.LookRotation(new Vector3(_heading.X, 0, _heading.Z)); }
        }

        #endregion

        #region unity

        private void Awake()
        {
            SpeedRegulator = new UnitSpeedRegulator(this);
            ControlsManager = new CharacterControlsManager();
            Effects = new UnitEffectsManager();
            AnimatorController = GetComponent<AnimatorController>();
            if (Renderer == null)
            {
                Renderer = GetComponentInChildren<Renderer>();
            }
            var box = GetComponent<BoxCollider>();
            if (box != null)
            {
                _colliderHeight = box.size.y;
            }

            Straight = Add(new RunController());
            Turn = Add(new TurnController());
            Stand = Add(new StandController());
            Fall = Add(new FallController());
            JumpIn = Add(new JumpInController());
            JumpOut = Add(new JumpOutController());
            TumbleIn = Add(new TumbleInController());
            TumbleOut = Add(new TumbleOutController());
            WallBounce = Add(new WallBounceController());
            BounceAndRun = Add(new RunContinueTurnController());
            Return = Add(new ReturnController());
            TrapTreadmill = Add(new TrapTreadmillController());
            TrapElectroshock = Add(new TrapElectroshockController());
            Death = Add(new DeathController());

            AddUltimate(new UltBombController());
            AddUltimate(new UltDashController());
            AddUltimate(new UltDestructiveLeapController());
            AddUltimate(new UltFlightController());
            Invisibility = AddUltimate(new UltInvisibilityController());
            AddUltimate(new UltRoarController());
            AddUltimate(new UltShieldBlockController());
            ShieldRush = AddUltimate(new UltShieldRushController());
            AddUltimate(new UltSnowBallController());
            AddUltimate(new UltTimeDilationController());
            ChampionUltimate = GetUltimate(Settings.Ultimate);

            MaxHealth = Settings.MaxHealth;
            CurrHealth = MaxHealth;

            ((IUnitControllerTask)ControlsManager).Start(this);
            ((IUnitControllerTask)Effects).Start(this);
        }

        /// <summary>
        /// Effects are set up after every Awake, when the character's children exist.
        /// </summary>
        private void Start()
        {
            EffectSettings.Initialize(this);
        }

        private void Update()
        {
            ((IUnitControllerTask)ControlsManager).Update(this);
            ((IUnitControllerTask)Effects).Update(this);
        }

        private void OnDestroy()
        {
            ((IUnitControllerTask)Effects).Stop(this);
            ((IUnitControllerTask)ControlsManager).Stop(this);
        }

        /// <summary>
        /// Running into a trap or a collectable reports the touch to it.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            var traps = other.GetComponents<TrapControllerBase>();
            for (int i = 0; i < traps.Length; i++)
            {
                ((IDestructableTrap)traps[i]).DestroyerCollisionEnter(this, other);
            }

            var collectables = other.GetComponents<CollectableItemBase>();
            for (int i = 0; i < collectables.Length; i++)
            {
                collectables[i].TriggerEnter(this, other);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            var traps = other.GetComponents<TrapControllerBase>();
            for (int i = 0; i < traps.Length; i++)
            {
                ((IDestructableTrap)traps[i]).DestroyerCollisionExit(this, other);
            }

            var collectables = other.GetComponents<CollectableItemBase>();
            for (int i = 0; i < collectables.Length; i++)
            {
                collectables[i].TriggerExit(this, other);
            }
        }

        #endregion

        #region set-up

        /// <summary>
        /// Puts the champion on the start cell of the waypoint graph, facing its first neighbour,
        /// and gives it its class and the ultimate container from the design data.
        /// </summary>
        public void Initialize(Pointer[] wayPoints, IntVector2 startPosition, string championClass, IUltimateDataContainer ultimate)
        {
            ChampionClass = championClass;

            if (ultimate != null)
            {
                ChampionUltimate = GetUltimate(ToUltimate(ultimate.UltimateType));
                ChampionUltimate.Container = ultimate;
            }

            _pointers.Clear();
            if (wayPoints == null || wayPoints.Length == 0)
            {
                return;
            }

            var start = wayPoints[0];
            for (int i = 0; i < wayPoints.Length; i++)
            {
                _pointers[wayPoints[i].ID] = wayPoints[i];
                if (wayPoints[i].Position.X == startPosition.X && wayPoints[i].Position.Z == startPosition.Z)
                {
                    start = wayPoints[i];
                }
            }

            _previousPointer = start;
            _nextPointer = start;
            TargetPosition = start.Position.RealPosition();
            transform.position = TargetPosition;

            Pointer first;
            if (start.Nabers != null && start.Nabers.Length > 0 && _pointers.TryGetValue(start.Nabers[0], out first))
            {
                _heading = Direction(start, first);
                _nextPointer = first;
                TargetPosition = first.Position.RealPosition();
            }
            transform.rotation = HeadingRotation;
        }

        /// <summary>
        /// Takes over the place, path and run of the champion it replaces.
        /// </summary>
        public void TakeOver(UnitController previous)
        {
            foreach (var pointer in previous._pointers)
            {
                _pointers[pointer.Key] = pointer.Value;
            }
            _previousPointer = previous._previousPointer;
            _nextPointer = previous._nextPointer;
            _heading = previous._heading;
            TargetPosition = previous.TargetPosition;
            transform.position = previous.transform.position;
            transform.rotation = previous.transform.rotation;
            CurrSpeed = previous.CurrSpeed;
            DistanceTraveled = previous.DistanceTraveled;
            _spentTime = previous._spentTime;
        }

        #endregion

        #region commands

        /// <summary>
        /// Starts (or resumes) running: straight running takes over and the champion accelerates
        /// to its speed. Swipes are handled by the normal controls from now on.
        /// </summary>
        public void StartRun()
        {
            if (Death.IsActive)
            {
                return;
            }

            _running = true;
            ControlsManager.DefaultInputHandlingPolicy = InputHandlingPolicy.Default;
            TargetSpeed = Speed;
            CurrAcceleration = Acceleration;
            BeginExclusiveController(null, Straight);
        }

        public void StartStand()
        {
            BeginExclusiveController(Straight, Stand);
        }

        public void SetFall()
        {
            BeginExclusiveController(Straight, Fall);
        }

        /// <summary>
        /// Jumps only from the ground; the jump covers the distance the current speed gives.
        /// </summary>
        public void SetJump()
        {
            if (Death.IsActive || JumpIn.IsActive || JumpOut.IsActive)
            {
                return;
            }

            SpeedRegulator.UpdateDistance(this);
            JumpOut.NextExecutingController = Straight;
            BeginExclusiveController(JumpOut, JumpIn);
        }

        public void SetTumble()
        {
            if (Death.IsActive || TumbleIn.IsActive || TumbleOut.IsActive || JumpIn.IsActive || JumpOut.IsActive)
            {
                return;
            }

            TumbleOut.NextExecutingController = Straight;
            BeginExclusiveController(TumbleOut, TumbleIn);
        }

        /// <summary>
        /// -1 turns left, 1 right, at the next cell where the path allows it.
        /// </summary>
        public void SetTurn(int side)
        {
            _pendingTurn = side;
        }

        public void StartUltimate(UltimateControllerBase ultimate)
        {
            if (Death.IsActive || ultimate.IsEnabled)
            {
                return;
            }

            if (ultimate.MovesUnit)
            {
                BeginExclusiveController(Straight, ultimate);
            }
            else
            {
                BeginParallelController(null, ultimate);
            }
        }

        public UltimateControllerBase GetUltimate(Ultimates ultimate)
        {
            var index = (int)ultimate - 1;
            return index >= 0 && index < _ultimates.Count ? _ultimates[index] : _ultimates[(int)Ultimates.ShieldBlock - 1];
        }

        /// <summary>
        /// Stops every other running controller, except ultimates that leave the running to
        /// others, and begins this one; when it finishes, next takes over.
        /// </summary>
        public void BeginExclusiveController(TrackingController next, TrackingController controller)
        {
            if (Death.IsActive && controller != Death)
            {
                return;
            }

            for (int i = 0; i < _trackingControllers.Count; i++)
            {
                var running = _trackingControllers[i];
                if (running == controller || !running.IsActive)
                {
                    continue;
                }

                var ultimate = running as UltimateControllerBase;
                if (ultimate != null && !ultimate.MovesUnit && controller != Death)
                {
                    continue;
                }

                running.IsActive = false;
            }

            BeginParallelController(next, controller);
        }

        /// <summary>
        /// Begins the controller alongside those already running.
        /// </summary>
        public void BeginParallelController(TrackingController next, TrackingController controller)
        {
            if (Death.IsActive && controller != Death)
            {
                return;
            }

            controller.Controller = this;
            controller.NextExecutingController = next;
            if (controller.IsActive)
            {
                controller.IsActive = false;
            }
            controller.IsActive = true;
        }

        #endregion

        #region movement

        /// <summary>
        /// One raid frame: the speed moves towards TargetSpeed by CurrAcceleration, then every
        /// controller acts. Uses the fixed frame time, so a replay moves the same way.
        /// </summary>
        public void UpdateMovement()
        {
            var deltaTime = Time.fixedDeltaTime;

            var change = CurrAcceleration * deltaTime;
            if (CurrSpeed < TargetSpeed)
            {
                CurrSpeed = Mathf.Min(CurrSpeed + change, TargetSpeed);
            }
            else if (CurrSpeed > TargetSpeed)
            {
                CurrSpeed = Mathf.Max(CurrSpeed - change, TargetSpeed);
            }

            if (_running && !Death.IsActive)
            {
                _spentTime += deltaTime;
            }

            // Only controllers already running when the frame starts act in it; one begun during
            // the frame (a turn, a bounce, a successor) starts moving in the next frame, so no
            // frame moves the champion twice.
            _activeControllers.Clear();
            for (int i = 0; i < _trackingControllers.Count; i++)
            {
                if (_trackingControllers[i].IsActive)
                {
                    _activeControllers.Add(_trackingControllers[i]);
                }
            }
            for (int i = 0; i < _activeControllers.Count; i++)
            {
                _activeControllers[i].Update(deltaTime);
            }
        }

        /// <summary>
        /// Moves the champion the given distance towards its target cell and on through the
        /// following cells. At each cell it goes on straight, or takes a pending turn where the
        /// graph has a neighbour that way (handing over to the turn); at a dead end it bounces off
        /// the wall.
        /// </summary>
        public void MoveAlongPath(float distance, bool face = true)
        {
            while (distance > 0.0f)
            {
                var position = transform.position;
                var target = TargetPosition;
                target.y = position.y;

                // The heading follows the way the champion really moves, also after something
                // else (a chain drag) set its target.
                var way = target - position;
                if (Mathf.Abs(way.x) > 0.001f || Mathf.Abs(way.z) > 0.001f)
                {
                    _heading = Mathf.Abs(way.x) >= Mathf.Abs(way.z)
                        ? new IntVector2 { X = Math.Sign(way.x), Z = 0 }
                        : new IntVector2 { X = 0, Z = Math.Sign(way.z) };
                }

                var remaining = Vector3.Distance(position, target);
                if (remaining > distance)
                {
                    transform.position = position + (target - position) * (distance / remaining);
                    DistanceTraveled += distance;
                    break;
                }

                transform.position = target;
                DistanceTraveled += remaining;
                distance -= remaining;

                bool turned;
                if (!MoveToNextCell(out turned))
                {
                    WallBounce.NextExecutingController = Stand.IsActive ? (TrackingController)Stand : BounceAndRun;
                    BounceAndRun.NextExecutingController = Straight;
                    BeginExclusiveController(WallBounce.NextExecutingController, WallBounce);
                    return;
                }

                if (turned && Straight.IsActive)
                {
                    BeginExclusiveController(Straight, Turn);
                    face = false;
                }
            }

            if (face)
            {
                transform.rotation = HeadingRotation;
            }
        }

        /// <summary>
        /// Turns the heading round and runs back towards the cell it came from. A turn asked for
        /// before the bounce is dropped.
        /// </summary>
        public void TurnBack()
        {
            _pendingTurn = 0;
            var back = _previousPointer;
            _previousPointer = _nextPointer;
            _nextPointer = back;
            _heading = new IntVector2 { X = -_heading.X, Z = -_heading.Z };
            TargetPosition = back.Position.RealPosition();
        }

        /// <summary>
        /// The nearest point to position on the line from the last cell to the next one.
        /// </summary>
        public Vector3 ClosestPointOnPath(Vector3 position)
        {
            var from = _previousPointer.Position.RealPosition();
            var to = TargetPosition;
            var line = to - from;
            var length = line.sqrMagnitude;
            if (length <= 0.0f)
            {
                return to;
            }

            var t = Mathf.Clamp01(Vector3.Dot(position - from, line) / length);
            return from + line * t;
        }

        public void SetHeight(float height)
        {
            var position = transform.position;
            position.y = height;
            transform.position = position;
        }

        /// <summary>
        /// A tumbling champion is half as tall, so it passes under obstacles.
        /// </summary>
        public void SetColliderSize(bool small)
        {
            var box = GetComponent<BoxCollider>();
            if (box == null)
            {
                return;
            }

            var size = box.size;
            size.y = small ? _colliderHeight * 0.5f : _colliderHeight;
            box.size = size;
            var center = box.center;
            center.y = size.y * 0.5f;
            box.center = center;
        }

        public void SetAnimation(AnimatorController.States state)
        {
            // Without an Animator (a preview or a bare runner) there is nothing to animate.
            if (AnimatorController != null && AnimatorController.Animator != null)
            {
                AnimatorController.SetState(state);
            }
        }

        private bool MoveToNextCell(out bool turned)
        {
            turned = false;
            var cell = _nextPointer;
            Pointer chosen;

            if (_pendingTurn != 0 && TryNeighbour(cell, Rotate(_heading, _pendingTurn), out chosen))
            {
                turned = true;
                _pendingTurn = 0;
            }
            else if (!TryNeighbour(cell, _heading, out chosen))
            {
                return false;
            }

            var preview = PreviewNextPointerChange;
            if (preview != null)
            {
                preview(cell, chosen);
            }

            _previousPointer = cell;
            _nextPointer = chosen;
            _heading = Direction(cell, chosen);
            TargetPosition = chosen.Position.RealPosition();
            return true;
        }

        private bool TryNeighbour(Pointer cell, IntVector2 direction, out Pointer neighbour)
        {
            if (cell.Nabers != null)
            {
                for (int i = 0; i < cell.Nabers.Length; i++)
                {
                    Pointer candidate;
                    if (!_pointers.TryGetValue(cell.Nabers[i], out candidate))
                    {
                        continue;
                    }

                    var d = Direction(cell, candidate);
                    if (d.X == direction.X && d.Z == direction.Z)
                    {
                        neighbour = candidate;
                        return true;
                    }
                }
            }

            neighbour = default(Pointer);
            return false;
        }

        /// <summary>
        /// The unit step from one cell towards another along the grid, e.g. (2, 5) to (2, 9) gives
        /// (0, 1).
        /// </summary>
        private static IntVector2 Direction(Pointer from, Pointer to)
        {
            return new IntVector2
            {
                X = Math.Sign(to.Position.X - from.Position.X),
                Z = Math.Sign(to.Position.Z - from.Position.Z)
            };
        }

        /// <summary>
        /// A right turn takes (0, 1) to (1, 0); a left turn takes it to (-1, 0).
        /// </summary>
        private static IntVector2 Rotate(IntVector2 heading, int side)
        {
            return side > 0
                ? new IntVector2 { X = heading.Z, Z = -heading.X }
                : new IntVector2 { X = -heading.Z, Z = heading.X };
        }

        #endregion

        #region health

        public void DealDamage(int damage)
        {
            SpeedRegulator.UpdateHealth(-damage, null);
        }

        private void Die()
        {
            Effects.DiscardAll();
            BeginExclusiveController(null, Death);
        }

        /// <summary>
        /// Called once the death has played: the raid hears of the distance and time this champion
        /// ran.
        /// </summary>
        public void OnKilled()
        {
            _running = false;

            var handler = Killed;
            if (handler != null)
            {
                handler();
            }

            CharacterManager.Instance.OnCharacterKilled(this, _spentTime);
        }

        #endregion

        #region IUnitTrapDestructor

        Action ITrapDestructor.UpdateAction { get; set; }

        Action<Collider> ITrapDestructor.OnCollision { get; set; }

        IUnitTrapDestructor ITrapDestructor.UnitTrapDestructor
        {
            get { return this; }
        }

        bool IUnitTrapDestructor.CanUpdateHelath
        {
            get { return !Death.IsActive && !SpeedRegulator.IsInvincible; }
        }

        void IUnitTrapDestructor.UpdateHealth(int healthDelta, IDestructableTrap incident)
        {
            SpeedRegulator.UpdateHealth(healthDelta, incident);
        }

        void IUnitTrapDestructor.UpdateHealth(float healthDelta, IDestructableTrap incident)
        {
            SpeedRegulator.UpdateHealth(healthDelta, incident);
        }

        void IUnitTrapDestructor.EnableBallistaDamageEffect(Vector3 point)
        {
            EffectSettings.StunHit.Enable(this);
        }

        void IUnitTrapDestructor.EnableElectroshockEffect(float damage, float fadeIn, float fadeOut)
        {
            Effects.AddElectroshockerEffect(damage, fadeIn, fadeOut);
        }

        bool IUnitTrapDestructor.IsInvisibleNow()
        {
            return Invisibility.IsEnabled;
        }

        #endregion

        #region private methods

        private T Add<T>(T controller) where T : TrackingController
        {
            controller.Controller = this;
            _trackingControllers.Add(controller);
            return controller;
        }

        private T AddUltimate<T>(T ultimate) where T : UltimateControllerBase
        {
            _ultimates.Add(Add(ultimate));
            return ultimate;
        }

        private static Ultimates ToUltimate(UltimateType type)
        {
            switch (type)
            {
                case UltimateType.Bomb: return Ultimates.Bomb;
                case UltimateType.Dash: return Ultimates.Dash;
                case UltimateType.DestructiveLeap: return Ultimates.DestructiveLeap;
                case UltimateType.DisruptingRoar: return Ultimates.Roar;
                case UltimateType.Flight: return Ultimates.Flight;
                case UltimateType.Invisibility: return Ultimates.Invisibility;
                case UltimateType.ShieldBlock: return Ultimates.ShieldBlock;
                case UltimateType.ShieldRush: return Ultimates.ShieldRush;
                case UltimateType.SnowBall: return Ultimates.SnowBall;
                case UltimateType.TimeDilation: return Ultimates.TimeDilation;
                default: return Ultimates.None;
            }
        }

        #endregion
    }
}
