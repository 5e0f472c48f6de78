/*
 * Keeps one lazily created CompositeStatistics that Instance returns and Add registers sinks into,
 * logging each. The same object is shared either way. Also copies event parameter dictionaries,
 * replacing null values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Analytics {
    public static class Statistics {
        private static CompositeStatistics _sender;

        public static IStatistics Instance {
            get {
                if (_sender == null)
                {
                    _sender = new CompositeStatistics();
                }

                return _sender;
            }
        }


        /// <summary>
        /// Creates the composite if needed, so sinks can be registered before Instance is first
        /// read.
        /// </summary>
        public static void Add(IStatistics statistics) {
            if (_sender == null)
            {
                _sender = new CompositeStatistics();
            }

            _sender.Add(statistics);
            Debug.Log(string.Format("{0} added", statistics));
        }


        public static Dictionary<string, string> FixDictionary(this IDictionary<string, string> source, string eventName) {
            var result = new Dictionary<string, string>(source.Count);
            foreach (var keyValues in source) {
                // Null values are kept as empty strings, with a warning, so the copy has the same
                // keys as the source.
                if (keyValues.Value == null) {
                    Debug.LogWarning(string.Format("Empty parameter {0} for event {1}!", keyValues.Key, eventName));
                    result.Add(keyValues.Key, string.Empty);
                }
                else {
                    result.Add(keyValues.Key, keyValues.Value);
                }
            }

            return result;
        }
    }
}
