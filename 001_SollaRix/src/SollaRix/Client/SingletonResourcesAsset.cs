/*
 * Gives a ScriptableObject type a lazily loaded static instance, fetched with Resources.Load under
 * the type's own name. A failed load logs an error and returns null. Because a null result is not
 * cached, every later access tries the load again and logs again.
 */
using UnityEngine;

namespace SollaRix.Client
{
    public abstract class SingletonResourcesAsset<T> : ScriptableObject where T : ScriptableObject
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<T>(AssetName);

                    if (_instance == null)
                    {
                        Debug.LogErrorFormat("Asset {0} not found in Resources!", AssetName);
                    }
                }

                return _instance;
            }
        }

        private static string AssetName
        {
            get { return typeof (T).Name; }
        }
    }
}
