/*
 * Formats numbers for display with the invariant culture, spaces as thousands separators and no
 * decimals by default, and turns a count of seconds into a short time string.
 */
using System;
using System.Globalization;

namespace SollaRix.Client.Extensions
{
    public static class NumberExtentions
    {
        private static readonly CultureInfo CultureInfo;
        private static readonly NumberFormatInfo NumberFormat;

        static NumberExtentions()
        {
            // The invariant culture's formats are read-only, so a copy is made before the
            // separator and digit settings are changed.
            CultureInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            NumberFormat = CultureInfo.NumberFormat;
            NumberFormat.NumberGroupSeparator = " ";
            NumberFormat.NumberDecimalDigits = 0;
        }

        public static string ToUIString(this int i)
        {
            // Example: 1234567 becomes 1 234 567.
            return i.ToString("N", NumberFormat);
        }

        public static string ToUIString(this float s, int decimalPlaces = 0)
        {
            if (decimalPlaces == 0)
            {
                return s.ToString("N", NumberFormat);
            }

            // A separate copy of the customized format keeps the space separator while the shared
            // NumberFormat stays at zero decimals; 1234.5f with 2 places gives 1 234.50.
            NumberFormatInfo copyFormatInfo = (NumberFormatInfo)CultureInfo.NumberFormat.Clone();
            copyFormatInfo.NumberDecimalDigits = decimalPlaces;

            return s.ToString("N", copyFormatInfo);
        }

        public static string ToTimeStringFromSeconds(this float s)
        {
            // Example: 3725 seconds becomes 1h 02m through TimeSpanExtensions.ToUIString.
            TimeSpan timeSpan = TimeSpan.FromSeconds(s);
            return timeSpan.ToUIString();
        }
    }
}
