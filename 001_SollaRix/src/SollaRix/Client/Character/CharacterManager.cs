using System;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Chat;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Ultimates;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SollaRix.Client.Character
{
    /// <summary>
    /// Holds the raid's current champion and the input policy gestures go to. It creates the
    /// champion from its runner prefab, swaps it for another champion in place, turns raid
    /// commands into the champion's actions, and passes health, death and ultimate news on to the
    /// raid screen and the raid controller.
    /// </summary>
    public sealed class CharacterManager
    {
        #region static

        private static CharacterManager _instance;

        public static CharacterManager Instance
        {
            get { return _instance ?? (_instance = new CharacterManager()); }
        }

        /// <summary>
        /// The champion now in the raid, or null between raids.
        /// </summary>
        public static UnitController Character { get; private set; }

        #endregion

        #region private fields

        private UltimateControllerBase _watchedUltimate;
        private bool _ultimateRunning;
        private float _ultimateEndTime = float.NegativeInfinity;
        private float _ultimateCooldown;
        private bool _halted;

        #endregion

        private CharacterManager()
        {
            ActiveInputHandlingPolicy = InputHandlingPolicy.RaidStart;
        }

        #region single-delegate slots

        /// <summary>
        /// These are slots, not events: each has one owner that sets or clears it.
        /// </summary>
        public Action<TotalRaidContainer> CharacterDied;

        /// <summary>
        /// Health as a share of the maximum, 0 to 1.
        /// </summary>
        public Action<float> HealthUpdate;

        public Action<int> UpdateHealthBar;

        public Action HealthBarStartInvincibility;

        public Action HealthBarStopInvincibility;

        #endregion

        #region events

        public event Action<CharacterManager> OnStartRun;

        /// <summary>
        /// Raised after a tumble command was given, so effects can cut the tumble short.
        /// </summary>
        public event Action<CharacterManager> OnSetThumble;

        public event Action OnUltStart;

        #endregion

        #region properties

        public IInputHandlingPolicy ActiveInputHandlingPolicy { get; set; }

        /// <summary>
        /// Seconds of cooldown the current champion's ultimate has after it ends.
        /// </summary>
        public float GetUltimateTotalCooldownTime
        {
            get { return Character != null ? Character.ChampionUltimate.CooldownTime : 0.0f; }
        }

        /// <summary>
        /// 1 while the ultimate runs (its cooldown has not begun), then falls to 0 as the cooldown
        /// passes; 0 means ready.
        /// </summary>
        public float GetUltimateCurrentCooldownTimeNormalized
        {
            get
            {
                if (_ultimateRunning)
                {
                    return 1.0f;
                }
                if (_ultimateCooldown <= 0.0f)
                {
                    return 0.0f;
                }

                var remaining = _ultimateEndTime + _ultimateCooldown - Time.timeSinceLevelLoad;
                return Mathf.Clamp01(remaining / _ultimateCooldown);
            }
        }

        #endregion

        #region characters

        /// <summary>
        /// Puts a new champion of the class on the start cell of the waypoint graph, replacing
        /// any champion still there.
        /// </summary>
        public void CharInstantiate(Pointer[] wayPoints, IntVector2 startPosition, string championClass)
        {
            DestroyCharacter();

            var unit = Create(championClass);
            if (unit == null)
            {
                return;
            }

            unit.Initialize(wayPoints, startPosition, championClass, GetUltimateContainer(championClass));
            SetCharacter(unit);
        }

        /// <summary>
        /// Swaps the current champion for one of the class on the same spot, path and speed. The
        /// incoming champion keeps the health it had when it last left the raid.
        /// </summary>
        public void CharInstantiateAdditive(string championClass)
        {
            var previous = Character;

            var unit = Create(championClass);
            if (unit == null)
            {
                return;
            }

            unit.Initialize(null, default(IntVector2), championClass, GetUltimateContainer(championClass));

            var champions = RaidController.Instance.Champions;
            var description = champions != null ? champions.GetDescriptionByClass(championClass) : null;
            if (description != null && description.CurrentChampionHealth > 0)
            {
                unit.CurrHealth = Mathf.Min(description.CurrentChampionHealth, unit.MaxHealth);
            }

            if (previous != null)
            {
                unit.TakeOver(previous);
                Release(previous);
                Object.Destroy(previous.gameObject);
            }

            SetCharacter(unit);
        }

        public void DestroyCharacter()
        {
            if (Character == null)
            {
                return;
            }

            var character = Character;
            Release(character);
            Character = null;
            Object.Destroy(character.gameObject);
        }

        /// <summary>
        /// Lets the runner assets of the finished raid go.
        /// </summary>
        public void UnloadResources()
        {
            Resources.UnloadUnusedAssets();
        }

        #endregion

        #region commands

        /// <summary>
        /// Carries out one raid command, live or replayed, on the current champion.
        /// </summary>
        public void SetCommand(InputCommandType command)
        {
            if (Character == null)
            {
                return;
            }

            switch (command)
            {
                case InputCommandType.StartRun:
                    StartRun();
                    break;
                case InputCommandType.LeftTurn:
                    Character.SetTurn(-1);
                    break;
                case InputCommandType.RightTurn:
                    Character.SetTurn(1);
                    break;
                case InputCommandType.Jump:
                    SetJump();
                    break;
                case InputCommandType.Thumble:
                    Character.SetTumble();
                    OnSetThumble.SafeInvoke(this);
                    break;
                case InputCommandType.Fall:
                    SetFall();
                    break;
                case InputCommandType.Stand:
                    StartStand();
                    break;
                case InputCommandType.UltStart:
                    Character.StartUltimate(Character.ChampionUltimate);
                    break;
                case InputCommandType.UltStop:
                    UltStop();
                    break;
            }
        }

        public void StartRun()
        {
            if (Character == null)
            {
                return;
            }

            _halted = false;
            Character.StartRun();
            OnStartRun.SafeInvoke(this);
        }

        public void StartStand()
        {
            if (Character != null)
            {
                Character.StartStand();
            }
        }

        public void SetFall()
        {
            if (Character != null)
            {
                Character.SetFall();
            }
        }

        public void SetJump()
        {
            if (Character != null)
            {
                Character.SetJump();
            }
        }

        /// <summary>
        /// Starts the named ultimate whatever the champion's own is (debug popup).
        /// </summary>
        public void StartUltimate(UnitController.Ultimates ultimate)
        {
            if (Character != null)
            {
                Character.StartUltimate(Character.GetUltimate(ultimate));
            }
        }

        public void UltStop()
        {
            if (Character == null)
            {
                return;
            }

            foreach (var controller in Character.TrackingControllers.ToArray())
            {
                var ultimate = controller as UltimateControllerBase;
                if (ultimate != null)
                {
                    ultimate.StopUltimate();
                }
            }
        }

        /// <summary>
        /// Debug key: stops the champion where it is, and lets it run on at the next press.
        /// </summary>
        public void DebuggingHalt()
        {
            if (Character == null)
            {
                return;
            }

            if (_halted)
            {
                StartRun();
            }
            else
            {
                _halted = true;
                StartStand();
            }
        }

        #endregion

        #region from the champion

        internal void RaiseHealthChanged(UnitController unit)
        {
            if (unit != Character)
            {
                return;
            }

            HealthUpdate.SafeInvoke(unit.MaxHealth > 0 ? (float)unit.CurrHealth / unit.MaxHealth : 0.0f);
            UpdateHealthBar.SafeInvoke(unit.CurrHealth);
        }

        internal void RaiseInvincibility(bool started)
        {
            if (started)
            {
                HealthBarStartInvincibility.SafeInvoke();
            }
            else
            {
                HealthBarStopInvincibility.SafeInvoke();
            }
        }

        /// <summary>
        /// The dying champion's run is reported with its distance and running time.
        /// </summary>
        internal void OnCharacterKilled(UnitController unit, float spentTime)
        {
            if (unit != Character)
            {
                return;
            }

            CharacterDied.SafeInvoke(new TotalRaidContainer
            {
                DistanceTraveled = unit.DistanceTraveled,
                SpentTime = spentTime
            });
        }

        #endregion

        #region private methods

        private static UnitController Create(string championClass)
        {
            var asset = SyncAssetCollections.Characters != null ? SyncAssetCollections.Characters.GetItem(championClass) : null;
            if (asset == null || asset.RunnerPrefab == null)
            {
                Debug.LogError(string.Format("Character {0} not found in characters collection!", championClass));
                return null;
            }

            var instance = (GameObject)Object.Instantiate(asset.RunnerPrefab);
            instance.name = championClass;
            if (MapManager.Instance.MapTransform != null)
            {
                instance.transform.parent = MapManager.Instance.MapTransform;
            }

            var unit = instance.GetComponent<UnitController>() ?? instance.AddComponent<UnitController>();
            return unit;
        }

        /// <summary>
        /// The champion's ultimate entry from the design data, through its catalog id in the raid's
        /// champion list; null when either is unknown.
        /// </summary>
        private static IUltimateDataContainer GetUltimateContainer(string championClass)
        {
            var champions = RaidController.Instance.Champions;
            var description = champions != null ? champions.GetDescriptionByClass(championClass) : null;
            if (description == null)
            {
                return null;
            }

            var entry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(description.ChampionCatalogId).GetUltimatesCatalogEntry();
            return entry != null ? entry.UltimateContainer : null;
        }

        private void SetCharacter(UnitController unit)
        {
            Character = unit;

            _watchedUltimate = unit.ChampionUltimate;
            _watchedUltimate.UltEffectStarted += OnUltimateStarted;
            _watchedUltimate.UltEffectEnded += OnUltimateEnded;
            _ultimateRunning = false;
            _ultimateCooldown = 0.0f;

            RaiseHealthChanged(unit);
        }

        private void Release(UnitController unit)
        {
            if (_watchedUltimate != null && unit.ChampionUltimate == _watchedUltimate)
            {
                _watchedUltimate.UltEffectStarted -= OnUltimateStarted;
                _watchedUltimate.UltEffectEnded -= OnUltimateEnded;
                _watchedUltimate = null;
            }
        }

        private void OnUltimateStarted()
        {
            _ultimateRunning = true;
            OnUltStart.SafeInvoke();
        }

        /// <summary>
        /// The cooldown counts from the end of the ultimate, for the champion's class, so the raid
        /// refuses that champion's ultimate until it is over.
        /// </summary>
        private void OnUltimateEnded()
        {
            _ultimateRunning = false;
            _ultimateEndTime = Time.timeSinceLevelLoad;
            _ultimateCooldown = _watchedUltimate != null ? _watchedUltimate.CooldownTime : 0.0f;

            if (Character != null && !string.IsNullOrEmpty(Character.ChampionClass))
            {
                RaidController.Instance.UltimatesCooldownController.StartChampionsUltimate(Character.ChampionClass, _ultimateCooldown);
            }
        }

        #endregion
    }
}
