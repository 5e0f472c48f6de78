// Stand-in for the AppsFlyer Unity plugin (AppsFlyer): not the real plugin. Calls go to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Log("setAppsFlyerKey " + key);
    }

    public static void setAppID(string appID)
    {
        Log("setAppID " + appID);
    }

    public static void setCustomerUserID(string id)
    {
        Log("setCustomerUserID " + id);
    }

    public static void trackAppLaunch()
    {
        Log("trackAppLaunch");
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Log(string.Format("trackEvent {0} = {1}", eventName, eventValue));
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Log(string.Format("trackRichEvent {0} {{{1}}}", eventName,
            string.Join(", ", (eventValues ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value).ToArray())));
    }

    /// <summary>
    /// No store receipt is checked: the call is only logged.
    /// </summary>
    public static void validateReceipt(string productIdentifier, string price, string currency)
    {
        Log(string.Format("validateReceipt {0} {1} {2}", productIdentifier, price, currency));
    }

    private static void Log(string message)
    {
        Debug.Log("[AppsFlyer stand-in] " + message);
    }
}
