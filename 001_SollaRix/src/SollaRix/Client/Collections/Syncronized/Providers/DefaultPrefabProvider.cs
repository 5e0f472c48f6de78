/*
 * Resolves a prefab by name and mode from catalog pairs. The constructor indexes the pairs by
 * name, and GetPrefab picks the city builder or runner path and loads it from Resources.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Collections.Catalogs;
using UnityEngine;

namespace SollaRix.Client.Collections.Syncronized.Providers
{
    public sealed class DefaultPrefabProvider : IPrefabProvider
    {
        private readonly Dictionary<string, AssetCatalogPair> _pairs;

        public DefaultPrefabProvider(IList<AssetCatalogPair> pairs)
        {
            if (pairs == null) throw new ArgumentNullException("pairs");

            _pairs = new Dictionary<string, AssetCatalogPair>(pairs.Count);
            for (int i = 0, c = pairs.Count; i < c; i++)
            {
                var pair = pairs[i];
                // Uses indexer assignment, so a repeated name replaces the earlier pair, and a
                // null Name throws.
                _pairs[pair.Name] = pair;
            }
        }

        GameObject IPrefabProvider.GetPrefab(string type, PrefabMode mode)
        {
            AssetCatalogPair pair;
            // An unknown type returns null without logging.
            if (_pairs.TryGetValue(type, out pair))
            {
                string path;
                switch (mode)
                {
                    case PrefabMode.CityBuilder:
                        path = pair.CityPath;
                        break;

                    case PrefabMode.Runner:
                        path = pair.RunPath;
                        break;

                    // Any other mode logs an error and returns null without loading anything.
                    default:
                        Debug.LogError(string.Format("Prefab mode {0} is not implemented!", mode));
                        return null;
                }

                return Resources.Load<GameObject>(path);
            }

            return null;
        }
    }
}
