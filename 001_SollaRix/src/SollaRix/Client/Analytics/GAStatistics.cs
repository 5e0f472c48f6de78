/*
 * Maps analytics calls onto GameAnalytics design and business events. Because design events carry
 * no parameter map, SendEvent with a dictionary folds the values into a colon-separated event
 * name. A purchase is sent twice: once as a business event with the price in cents, and once as a
 * Crystals_purchased design event with the amount.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GA;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class GAStatistics : IStatistics
    {
        /// <summary>
        /// Starting a session does nothing for this sender.
        /// </summary>
        void IStatistics.StartSession()
        {
        }

        void IStatistics.SetUserId(string id)
        {
            SettingsGA.SetCustomUserID(id);
        }

        void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
        {
            // Only the dictionary's values are used and its keys are dropped; a null dictionary
            // throws on .Values.
            API.Design.NewEvent(GetComplexEvent(name, dic.Values));
        }

        void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
        {
            // Stays 0 if parsing fails, so a bad price string still produces a business event,
            // with zero cents.
            int cents = 0;
            float parsedValue;
            // Parsed with the invariant culture, so "." is the decimal point and "," is only a
            // thousands separator: "1,000.50" parses to 1000.5.
            if (float.TryParse(price, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedValue))
            {
                // Multiplied by 100 and truncated toward zero: "4.50" gives 450, and "1.255" gives
                // 125.
                cents = (int) (parsedValue*100);
            }
            else
            {
                Debug.LogError(string.Format("Parsing price {0} failed!", price));
            }

            API.Business.NewEvent(product, currency, cents);
            API.Design.NewEvent(StatisticsEvents.Crystals_purchased.ToString(), amount);
        }

        void IStatistics.SendMainHallLevelEvent(int level)
        {
            API.Design.NewEvent(StatisticsEvents.MainHall_Level.ToString(), level);
        }

        void IStatistics.SendEvent(string name)
        {
            API.Design.NewEvent(name);
        }

        /// <summary>
        /// Appends each value after a colon in enumeration order: name "Buy" with values "Gold" and
        /// "5" gives "Buy:Gold:5", and no values leaves just "Buy".
        /// </summary>
        private static string GetComplexEvent(string name, IEnumerable<string> additional)
        {
            var sb = new StringBuilder(name);
            foreach (string s in additional)
            {
                sb.AppendFormat(":{0}", s);
            }

            return sb.ToString();
        }
    }
}
