// Stand-in for GameAnalytics' Unity SDK (namespace GA): not the real SDK. Events go to the log.
using UnityEngine;

namespace GA
{
    public static class API
    {
        public static readonly GA_Design Design = new GA_Design();
        public static readonly GA_Business Business = new GA_Business();
    }

    public class GA_Design
    {
        public void NewEvent(string eventName)
        {
            Debug.Log("[GameAnalytics stand-in] design " + eventName);
        }

        public void NewEvent(string eventName, float eventValue)
        {
            Debug.Log(string.Format("[GameAnalytics stand-in] design {0} = {1}", eventName, eventValue));
        }
    }

    public class GA_Business
    {
        public void NewEvent(string eventName, string currency, int amount)
        {
            Debug.Log(string.Format("[GameAnalytics stand-in] business {0} {1} {2}", eventName, amount, currency));
        }
    }

    public static class SettingsGA
    {
        public static void SetCustomUserID(string customID)
        {
            Debug.Log("[GameAnalytics stand-in] user " + customID);
        }
    }
}
