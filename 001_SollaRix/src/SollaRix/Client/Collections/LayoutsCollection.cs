/*
 * Name-keyed lookup of GridLayout objects, built through LoadFromAssets, which also calls Awake on
 * each layout it keeps.
 */
using SollaRix.Client.CityBuilder.Layouts;
using System.Collections.Generic;

namespace SollaRix.Client.Collections
{
    public class LayoutsCollection
    {
        #region Fields

        private Dictionary<string, GridLayout> _layouts;

        #endregion
        public bool Contains(string key)
        {
            return _layouts.ContainsKey(key);
        }

        public GridLayout GetItem(string key)
        {
            // Throws KeyNotFoundException for an unknown name, so check Contains first.
            return _layouts[key];
        }

        public static LayoutsCollection LoadFromAssets(GridLayout[] layouts)
        {
            var lCollection = new Dictionary<string, GridLayout>(layouts.Length);

            foreach (var item in layouts)
            {
                // The first layout with a given name wins; later duplicates are skipped and never
                // get Awake. For example, names A, B, A give two entries and two Awake calls.
                if (lCollection.ContainsKey(item.Name))
                {
                    continue;
                }
                lCollection[item.Name] = item;
                item.Awake();
            }

            return new LayoutsCollection
            {
                _layouts = lCollection
            };
        }
    }
}
