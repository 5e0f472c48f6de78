/*
 * Scans the inspector's resource title rows in order, skipping null entries, and treats a missing
 * array like one with no matching row.
 */
using SollaRix.Services.Enums;

namespace Assets.Scripts.UIControllers.Scenarios
{
    public static class ResourceTitleSettingExtensions
    {
        /// <summary>
        /// The first row for the resource, or null.
        /// </summary>
        public static ResourceTitleSetting GetSettings(this ResourceTitleSetting[] settings, ResourceTypes type)
        {
            if (settings == null)
            {
                return null;
            }
            for (int i = 0; i < settings.Length; i++)
            {
                if (settings[i] != null && settings[i].Type == type)
                {
                    // If several rows name the same type, the earliest one wins.
                    return settings[i];
                }
            }
            return null;
        }
    }
}
