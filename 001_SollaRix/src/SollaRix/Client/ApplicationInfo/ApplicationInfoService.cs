/*
 * Exposes one application-info provider to the rest of the client through a static property. The
 * provider is created on first read as the default implementation, that choice is logged once with
 * the operating system, and the same provider is returned on every later read.
 */
using SollaRix.Client.ApplicationInfo.Providers;
using UnityEngine;

namespace SollaRix.Client.ApplicationInfo
{
    public sealed class ApplicationInfoService
    {
        private static IApplicationInfoProvider _provider;

        public static IApplicationInfoProvider Provider
        {
            get
            {
                // Created only when first needed; later reads skip this block and the log line.
                if (_provider == null)
                {
                    _provider = new DefaultApplicationInfoProvider();

                    // The placeholders are in reverse order: {1} is the provider type and {0} is
                    // the operating system string.
                    Debug.Log(string.Format("IApplicationInfoProvider is set to {1} for {0}.", SystemInfo.operatingSystem, _provider.GetType()));
                }

                return _provider;
            }
        }
    }
}
