/*
 * Reports the device identifier by returning Unity's SystemInfo.deviceUniqueIdentifier unchanged.
 */
using UnityEngine;

namespace SollaRix.Client.ApplicationInfo.Providers
{
    public sealed class DefaultApplicationInfoProvider : IApplicationInfoProvider
    {
        string IApplicationInfoProvider.UniqueDeviceIdentifier
        {
            get
            {
                return SystemInfo.deviceUniqueIdentifier;
            }
        }
    }
}
