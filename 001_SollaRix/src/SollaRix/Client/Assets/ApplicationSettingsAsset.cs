/*
 * Holds application settings loaded as a singleton resource asset: the target platform, the list
 * of server settings, a selected settings index and the tutorial triggers. The current server
 * settings are found by scanning the list for the first entry whose scripting define symbols
 * include "RELEASE_STORE". That choice does not depend on CurrentSettingsIndex, and the scan runs
 * again on every read.
 */
using System;
using System.Linq;
using Assets.Scripts.Client.Tutorial.Triggers;
using SollaRix.Client.Analytics;
using SollaRix.Services;
using SollaRix.Services.Enums;
using UnityEngine;
using Platform = SollaRix.Services.Enums.Platform;

namespace SollaRix.Client.Assets
{
    public sealed class ApplicationSettingsAsset : SingletonResourcesAsset<ApplicationSettingsAsset>
    {
        [SerializeField] private Services.Enums.Platform platform;
        /// <summary>
        /// Hidden in the inspector but still serialized; it is read and written only through
        /// CurrentSettingsIndex.
        /// </summary>
        [HideInInspector, SerializeField] private int currentSettingsIndex;
        [SerializeField] private TutorialTrigger[] _tutorialTriggers;

        /// <summary>
        /// Defaults to an empty array, so a search over a fresh asset finds nothing rather than
        /// hitting a null array.
        /// </summary>
        [SerializeField] private ServerSettings[] _serverSettings = new ServerSettings[0];

        public Platform Platform { get { return platform; } }

        public ServerSettings CurrentServerSettings
        {
            // A fixed symbol is searched on each access; the result is not cached.
            get { return FindFirstWithDefineSymbol("RELEASE_STORE"); }
        }

        public int CurrentSettingsIndex
        {
            get { return currentSettingsIndex; }
            set { currentSettingsIndex = value; }
        }

        public ServerSettings[] ServerSettings { get { return _serverSettings; } }

        private ServerSettings FindFirstWithDefineSymbol(string defineSymbol)
        {
            // Matching is exact and case-sensitive; with several matching entries, the first in
            // array order wins.
            ServerSettings settings = ServerSettings.FirstOrDefault(s => s.ScriptingDefineSymbols.Any(symbol => string.Equals(defineSymbol, symbol, StringComparison.InvariantCulture)));
            // If nothing matches, an error is logged and null is returned, so callers of
            // CurrentServerSettings must handle null.
            if (settings == null)
            {
                Debug.LogErrorFormat("Not found server settings for {0} define symbol", defineSymbol);
            }
            return settings;
        }

        public TutorialTrigger[] TutorialTriggers
        {
            get { return _tutorialTriggers; }
        }
    }
}
