/*
 * Formats a TimeSpan starting from its largest nonzero unit out of days, hours and minutes,
 * followed by the next smaller unit zero-padded to two digits. ToUIStringTrunkZero differs only in
 * returning an empty string when less than one whole second is left.
 */
using System;

namespace SollaRix.Client.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string ToUIString(this TimeSpan timeSpan)
        {
            if (timeSpan.Days > 0)
            {
                // Example: 90061 seconds (1 day, 1 h, 1 m, 1 s) gives 1d 01h; minutes and seconds
                // are dropped, not rounded.
                return string.Format("{0}d {1:00}h", timeSpan.Days, timeSpan.Hours);
            }

            if (timeSpan.Hours > 0)
            {
                return string.Format("{0}h {1:00}m", timeSpan.Hours, timeSpan.Minutes);
            }

            if (timeSpan.Minutes > 0)
            {
                // Example: 65 seconds gives 1m 05s.
                return string.Format("{0}m {1:00}s", timeSpan.Minutes, timeSpan.Seconds);
            }

            // Under a minute, including zero, this gives a padded count such as 05s or 00s.
            return string.Format("{0:00}s", timeSpan.Seconds);
        }

        public static string ToUIStringTrunkZero(this TimeSpan timeSpan)
        {
            if (timeSpan.Days > 0)
            {
                return string.Format("{0}d {1:00}h", timeSpan.Days, timeSpan.Hours);
            }

            if (timeSpan.Hours > 0)
            {
                return string.Format("{0}h {1:00}m", timeSpan.Hours, timeSpan.Minutes);
            }

            if (timeSpan.Minutes > 0)
            {
                return string.Format("{0}m {1:00}s", timeSpan.Minutes, timeSpan.Seconds);
            }

            if (timeSpan.Seconds >= 1)
            {
                return string.Format("{0:00}s", timeSpan.Seconds);
            }
            
            // Reached for spans under one second and for negative spans.
            return string.Empty;
        }
    }
}
