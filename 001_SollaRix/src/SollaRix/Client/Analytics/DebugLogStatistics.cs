/*
 * Writes every analytics call to the Unity console with a "### STATISTICS ###" prefix instead of
 * sending it anywhere. Each method formats its arguments into one log line, and event parameters
 * are flattened by DicToString.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
    public sealed class DebugLogStatistics : IStatistics
    {
        void IStatistics.StartSession()
        {
            Debug.Log("### STATISTICS ### Start Session");
        }

        void IStatistics.SetUserId(string id)
        {
            Debug.Log(string.Format("### STATISTICS ### User ID={0}", id));
        }

        void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
        {
            Debug.Log(string.Format("### STATISTICS ### + {0} + {1}", name, DicToString(dic)));
        }

        void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
        {
            // Price and currency are joined with no space between them, so "0.99" and "USD" print
            // as "price= 0.99USD".
            Debug.Log(string.Format("### STATISTICS ### Business event: product={0}, amount={1}, price= {2}{3}", product, amount, price, currency));
        }

        void IStatistics.SendMainHallLevelEvent(int level)
        {
            Debug.Log(string.Format("### STATISTICS ### Main hall level {0}", level));
        }

        void IStatistics.SendEvent(string name)
        {
            Debug.Log(string.Format("### STATISTICS send event with Name = {0}", name));
        }

        /// <summary>
        /// Builds "[key,value]" pairs in the dictionary's enumeration order; {a:1, b:2} gives
        /// "[a,1][b,2]", and an empty dictionary gives an empty string.
        /// </summary>
        private string DicToString(IDictionary<string, string> dic)
        {
            string result = string.Empty;
            // A null dictionary makes the foreach throw a NullReferenceException, because there is
            // no null check.
            foreach (KeyValuePair<string, string> pair in dic)
            {
                result += string.Format("[{0},{1}]", pair.Key, pair.Value);
            }
            return result;
        }
    }
}
