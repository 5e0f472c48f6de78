/*
 * Stores boolean flags in PlayerPrefs as the int 1 or 0 under the given key, and reads a missing
 * key as false.
 */
using UnityEngine;

namespace SollaRix.Client.Extensions
{
    public static class PlayerPrefsExtensions
    {
        public static bool IsSet(this string key)
        {
            return PlayerPrefs.GetInt(key, 0) > 0;
        }

        public static void Set(this string key, bool value = true)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
