/*
 * Sets up analytics on the single live instance and turns game and app events into statistics
 * calls. Awake registers four senders through Statistics.Add and starts a session on the
 * IStatistics taken from Statistics.Instance. It also records the current town hall level and
 * subscribes to level changes and new-player events. OnDestroy removes those subscriptions, again
 * only on the instance. A resume after a pause of at least sessionTimeout seconds starts a new
 * session. The companion static class supplies event-value helpers and enum-based SendEvent
 * extensions.
 */
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class StatisticsComponent : MonoSingleton<StatisticsComponent>
    {
        /// <summary>
        /// Set in the inspector; if left at 0, every resume starts a new session.
        /// </summary>
        [SerializeField] private float sessionTimeout;
        [SerializeField] private string flurryAPIKey_Android = "YOUR_FLURRY_ANDROID_API_KEY";
        [SerializeField] private string appsFlyerKey = "YOUR_APPSFLYER_DEV_KEY";
        [SerializeField] private string appleID;
        [SerializeField] private string flurryAPIKey_Test;
        [SerializeField] private string flurryAPIKey_Release;
        /// <summary>
        /// Read once, when the field is initialised, and used by every handler; each use is
        /// null-checked.
        /// </summary>
        private readonly IStatistics statistics = Statistics.Instance;
        private float pauseTime;
        /// <summary>
        /// A value of 0 or less means no level has been recorded yet, and the first change is then
        /// taken silently.
        /// </summary>
        private int townhallLevel;

        protected override void Awake()
        {
            base.Awake();

            // Only the instance registers senders and subscribes, so a duplicate component does
            // not add a second set of senders or handlers.
            if (IsInstance)
            {
                Statistics.Add(new GAStatistics());
                Statistics.Add(new FbStatistics());
                // The Android key passed alongside this one is a serialized field; this one comes
                // from the release field.
                string key = flurryAPIKey_Release;
                Statistics.Add(new FlurryStatistics(key, flurryAPIKey_Android));
                Statistics.Add(new AppsFlyerStatistics(appsFlyerKey, appleID));

                if (statistics != null)
                {
                    statistics.StartSession();
                }

                // The level is recorded before subscribing, so the first reported change is
                // compared against a known value.
                townhallLevel = BuildingProcessScenario.Instance.TownHallLevel;
                BuildingProcessScenario.Instance.TownHallLevelChanged += OnTownhallLevelChanged;
                PlayerIdentityScenario.Instance.NewPlayer += OnNewPlayer;
            }
        }

        private void OnApplicationPause(bool paused)
        {
            // Real time since startup is used, so the measured gap includes the time the app was
            // paused.
            float time = Time.realtimeSinceStartup;
            if (paused)
            {
                pauseTime = time;
            }
            else
            {
                // With sessionTimeout 30, a pause at 100 s and a resume at 140 s gives 40 ≥ 30, so
                // a new session starts; a resume at 120 s gives 20 and does not. If there was no
                // earlier pause, pauseTime is 0 and the whole time since startup counts.
                if (time - pauseTime >= sessionTimeout && statistics != null)
                {
                    statistics.StartSession();
                }
            }
        }

        protected override void OnDestroy()
        {
            // Unsubscribes only what Awake subscribed, which was done only when IsInstance was
            // true.
            if (IsInstance)
            {
                BuildingProcessScenario.Instance.TownHallLevelChanged -= OnTownhallLevelChanged;
                PlayerIdentityScenario.Instance.NewPlayer -= OnNewPlayer;
            }
            base.OnDestroy();
        }

        private void OnTownhallLevelChanged()
        {
            int newLevel = BuildingProcessScenario.Instance.TownHallLevel;

            // Stored 0, a change to 3 records 3 and sends nothing; a later change to 4 sends level
            // 4.
            if (townhallLevel <= 0)
            {
                townhallLevel = newLevel;
            }
            else
            {
                //while main hall level not initialized it ignored, because it not actually levelup.
                if (townhallLevel != newLevel)
                {
                    townhallLevel = newLevel;

                    if (statistics != null)
                    {
                        statistics.SendMainHallLevelEvent(townhallLevel);
                    }
                }
            }
        }

        /// <summary>
        /// A new player is reported as main hall level 1 directly, separate from the change
        /// handler.
        /// </summary>
        private void OnNewPlayer()
        {
            if (statistics != null)
            {
                statistics.SendMainHallLevelEvent(1);
            }
        }
    }

    /// <summary>
    /// Shared string constants and extension helpers for building statistics event values.
    /// </summary>
    public static class StatisticsArgValue
    {
        public const string FillEnergy = "Fill_Energy";
        public const string InstantFinishBuilding = "Instant_finish_building";

        public static string ToEventValue(this bool b)
        {
            // Booleans become "1" or "0" so they read the same in every analytics service.
            return b ? "1" : "0";
        }

        public static string ToResourceFillEventValue(this SollaRix.Services.Enums.ResourceTypes resourceType)
        {
            // Gold maps to "Fill_Gold" and Mana to "Fill_Elixir"; any other type uses its enum
            // name, giving "Fill_" followed by that name.
            switch (resourceType)
            {
                case SollaRix.Services.Enums.ResourceTypes.Gold :
                    return string.Format("Fill_{0}", "Gold");
                case SollaRix.Services.Enums.ResourceTypes.Mana :
                    return string.Format("Fill_{0}", "Elixir");
                default:
                    return string.Format("Fill_{0}", resourceType);
            }
        }

        /// <summary>
        /// Sends the enum member's name as the event name, for example
        /// StatisticsEvents.MainHall_Level becomes "MainHall_Level".
        /// </summary>
        public static void SendEvent(this IStatistics statistics, StatisticsEvents ev)
        {
            statistics.SendEvent(ev.ToString());
        }

        public static void SendEvent(this IStatistics statistics, StatisticsEvents ev, System.Collections.Generic.Dictionary<string, string> dic)
        {
            statistics.SendEvent(ev.ToString(), dic);
        }
    }
}
