using System;
using SollaRix.Client.Mechanics.TrapControllers;
using SollaRix.Services.Containers.Ultimates;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// A champion's ultimate: it runs for Duration seconds (or until its own goal is met), and its
    /// cooldown comes from the champion's ultimate container in the design data, counted from the
    /// moment it ends. Ultimates that move the champion replace running; the others run alongside
    /// it.
    /// </summary>
    public abstract class UltimateControllerBase : TrackingController
    {
        private float _time;

        public event Action UltEffectStarted;

        public event Action UltEffectEnded;

        /// <summary>
        /// The champion's ultimate entry from the design data; null outside a raid set up from the
        /// catalog.
        /// </summary>
        public IUltimateDataContainer Container { get; set; }

        public bool IsEnabled
        {
            get { return IsActive; }
        }

        /// <summary>
        /// Seconds to wait after the ultimate ended before it can be used again: the container's
        /// cooldown, or the prefab's fallback when there is no container.
        /// </summary>
        public float CooldownTime
        {
            get
            {
                return Container != null
                    ? (float)Container.CooldownTime.TotalSeconds
                    : Controller != null ? Controller.Settings.UltimateCooldown : 0.0f;
            }
        }

        public virtual bool MovesUnit
        {
            get { return false; }
        }

        protected virtual float Duration
        {
            get { return 3.0f; }
        }

        protected float Elapsed
        {
            get { return _time; }
        }

        public void StopUltimate()
        {
            if (IsActive)
            {
                Finish();
            }
        }

        protected sealed override void Begin()
        {
            _time = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.UltimateIn);
            OnStart(Controller);

            var handler = UltEffectStarted;
            if (handler != null)
            {
                handler();
            }
        }

        protected sealed override void Execute(float deltaTime)
        {
            _time += deltaTime;
            OnUpdate(Controller, deltaTime);

            if (IsOver())
            {
                FinalizationPending = true;
            }
        }

        protected sealed override void End()
        {
            OnStop(Controller);
            Controller.SetAnimation(Character.AnimatorController.States.UltimateOut);

            var handler = UltEffectEnded;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual bool IsOver()
        {
            return _time >= Duration;
        }

        protected virtual void OnStart(UnitController unit)
        {
        }

        protected virtual void OnUpdate(UnitController unit, float deltaTime)
        {
        }

        protected virtual void OnStop(UnitController unit)
        {
        }

        /// <summary>
        /// Breaks every working trap within radius of the point and reports it to the raid, as a
        /// champion running into it would.
        /// </summary>
        protected static void DestroyTraps(Vector3 center, float radius)
        {
            var traps = UnityEngine.Object.FindObjectsOfType<TrapControllerBase>();
            for (int i = 0; i < traps.Length; i++)
            {
                var trap = traps[i];
                if (trap == null || !trap.gameObject.activeSelf || trap is TrapMissileControllerBase)
                {
                    continue;
                }

                if ((trap.transform.position - center).sqrMagnitude > radius * radius)
                {
                    continue;
                }

                trap.gameObject.SetActive(false);
                Raid.RaidController.Instance.OnTrapDestroyed(trap);
            }
        }

        /// <summary>
        /// The point Distance world units ahead of the champion on the ground.
        /// </summary>
        protected static Vector3 Ahead(UnitController unit, float distance)
        {
            var position = unit.transform.position + unit.transform.forward * distance;
            position.y = 0.0f;
            return position;
        }
    }
}
