/*
 * Sends analytics calls to Flurry. The iOS and Android keys are stored at construction and passed
 * to Flurry only when a session starts. Events with parameters, including the purchase and
 * main-hall level events, go through LogEventChecked. LogEventChecked drops an empty name and
 * passes the parameters through Statistics.FixDictionary. The single-argument SendEvent calls
 * Flurry directly, without the empty-name check.
 */
using System.Collections.Generic;
using Analytics;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class FlurryStatistics : IStatistics
    {
        /// <summary>
        /// Held until StartSession, because Flurry receives its keys when the session starts, not
        /// at construction.
        /// </summary>
        private readonly string apiKeyIOS;
        private readonly string apiKeyAndroid;

        public FlurryStatistics(string apiKeyIOS, string apiKeyAndroid)
        {
            this.apiKeyIOS = apiKeyIOS;
            this.apiKeyAndroid = apiKeyAndroid;
        }

        void IStatistics.StartSession()
        {
            // Both keys are passed every time, so a session restarted after a pause uses the same
            // keys.
            Flurry.Instance.StartSession(apiKeyIOS, apiKeyAndroid);
        }

        void IStatistics.SetUserId(string id)
        {
            Flurry.Instance.LogUserID(id);
        }

        void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
        {
            LogEventChecked(name, dic);
        }

        void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
        {
            // Purchases become a Crystals_purchased event with four named parameters; the int
            // amount is sent as its decimal string.
            LogEventChecked(StatisticsEvents.Crystals_purchased.ToString(),
                new Dictionary<string, string>(4)
                {
                    {StatisticsParams.Product.ToString(), product},
                    {StatisticsParams.Price.ToString(), price},
                    {StatisticsParams.Amount.ToString(), amount.ToString()},
                    {StatisticsParams.Currency.ToString(), currency},
                });
        }

        void IStatistics.SendMainHallLevelEvent(int level)
        {
            // Unlike the AppsFlyer sender, the level is sent as a named Level parameter, for
            // example {"Level": "4"}.
            LogEventChecked(StatisticsEvents.MainHall_Level.ToString(),
                new Dictionary<string, string>(1)
                {
                    {StatisticsParams.Level.ToString(), level.ToString()}
                });
        }

        void IStatistics.SendEvent(string name)
        {
            // Passed to Flurry unchecked, so a null or empty name reaches the SDK here.
            Flurry.Instance.LogEvent(name);
        }

        private void LogEventChecked(string name, Dictionary<string, string> dic)
        {
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogError("Empty statistics event name!");
                return;
            }

            Flurry.Instance.LogEvent(name, Statistics.FixDictionary(dic, name));
        }
    }
}
