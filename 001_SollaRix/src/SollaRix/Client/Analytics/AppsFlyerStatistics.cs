/*
 * Forwards the game's analytics calls to the AppsFlyer SDK. The constructor hands the SDK its key
 * and app id, and each interface method maps to one SDK call. Events that carry parameters go
 * through TrackRichEvent, which rejects an empty name and passes the parameters through
 * Statistics.FixDictionary first. A purchase is sent as a Crystals_purchased rich event and then
 * as a receipt validation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class AppsFlyerStatistics : IStatistics
    {
        public AppsFlyerStatistics(string appKey, string appId)
        {
            // The key and app id are set here, before any tracking call can be made on this
            // instance.
            AppsFlyer.setAppsFlyerKey(appKey);
            AppsFlyer.setAppID(appId);
        }

        void IStatistics.StartSession()
        {
            AppsFlyer.trackAppLaunch();
        }

        void IStatistics.SetUserId(string id)
        {
            AppsFlyer.setCustomerUserID(id);
        }

        void IStatistics.SendEvent(string name)
        {
            // A null or empty name is logged as an error and dropped, so the SDK never receives a
            // nameless event.
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogError("Empty statistics event name!");
                return;
            }

            // Plain events carry no value, so an empty string is passed as the event value.
            AppsFlyer.trackEvent(name, string.Empty);
        }

        void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
        {
            TrackRichEvent(name, dic);
        }

        void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
        {
            // The purchase goes out as one rich event with four named parameters; amount is an int
            // and is sent as its decimal string, for example 500 becomes "500".
            TrackRichEvent(StatisticsEvents.Crystals_purchased.ToString(),
                new Dictionary<string, string>(4)
                {
                    {StatisticsParams.Product.ToString(), product},
                    {StatisticsParams.Amount.ToString(), amount.ToString()},
                    {StatisticsParams.Price.ToString(), price},
                    {StatisticsParams.Currency.ToString(), currency},
                });
			// Receipt validation runs after the rich event, with the same product, price and
			// currency strings.
			AppsFlyer.validateReceipt(product, price, currency);
        }

        void IStatistics.SendMainHallLevelEvent(int level)
        {
            // The level is sent as the event's single value string, for example level 3 becomes
            // "3", not as a named parameter.
            AppsFlyer.trackEvent(StatisticsEvents.MainHall_Level.ToString(), level.ToString());
        }

        private static void TrackRichEvent(string eventName, IDictionary<string, string> args)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                Debug.LogError("Empty statistics event name!");
                return;
            }

            AppsFlyer.trackRichEvent(eventName, Statistics.FixDictionary(args, eventName));
        }
    }
}
