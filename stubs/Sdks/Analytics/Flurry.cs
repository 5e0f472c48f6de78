// Stand-in for the Flurry Analytics Unity plugin (Analytics.Flurry; the plugin's enums are in the client's
// Analytics folder): not the real plugin. Calls go to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
    public sealed class Flurry
    {
        private static readonly Flurry _instance = new Flurry();

        public static Flurry Instance
        {
            get { return _instance; }
        }

        public void StartSession(string apiKeyIOS, string apiKeyAndroid)
        {
            Log(string.Format("StartSession {0} {1}", apiKeyIOS, apiKeyAndroid));
        }

        public void LogUserID(string userID)
        {
            Log("LogUserID " + userID);
        }

        public void LogEvent(string eventName)
        {
            Log("LogEvent " + eventName);
        }

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            Log(string.Format("LogEvent {0} {{{1}}}", eventName,
                string.Join(", ", (parameters ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value).ToArray())));
        }

        private static void Log(string message)
        {
            Debug.Log("[Flurry stand-in] " + message);
        }
    }
}
