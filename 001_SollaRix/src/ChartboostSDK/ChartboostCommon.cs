using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLevelType
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid level type; the later members follow
        /// implicitly as 2 to 5.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL,
    }

    /// <summary>
    /// A value representing how the Chartboost SDK will treat the top status bar, provided you set
    /// Chartboost.StatusBarBehavior before Chartboost.Init() has executed.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// The Chartboost SDK will neither hide nor show the top status bar.
        /// </summary>
        Ignore = 0,

        RespectButtons,

        Respect
    }

}
