/*
 * Spreads a resource quantity over storages in rounds. Each round offers every remaining storage
 * an equal share rounded up, and a storage that cannot take its share is filled to capacity and
 * dropped. Rounds repeat until the quantity is placed or no storage is left. Quantities are reset
 * to zero first unless saveCurrentState is true, and the list is copied so drops leave the
 * caller's list intact.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Services.Algorithms.Resources
{
    public static class ResourceDispenseExtensions
    {
        public static void DispenseResources(this IList<ResourceStorageState> storages, int resourceQuantity, bool saveCurrentState = false)
        {
            new List<ResourceStorageState>(storages).DispenseResourcesInternal(resourceQuantity, saveCurrentState);
        }

        private static void DispenseResourcesInternal(this IList<ResourceStorageState> storages, int resourceQuantity, bool saveCurrentState = false)
        {
            if (!saveCurrentState)
            {
                storages.ResetResources();
            }

            while (storages.Count > 0)
            {
                var currentDispenseStorage = 0;
                var totalStorages = storages.Count;
                var current = 0;

                // Rounding up keeps the share above zero: 10 over 3 gives 4, and the Min below
                // makes the storages get 4, 4 and 2.
                var part = (int) Math.Ceiling((double) resourceQuantity/totalStorages);

                while (currentDispenseStorage < totalStorages)
                {
                    var temp = storages[current];

                    var capacity = temp.FreeCapacity;
                    var toStore = Math.Min(resourceQuantity, part);

                    if (capacity >= toStore)
                    {
                        temp.Quantity += toStore;
                        resourceQuantity -= toStore;
                        current++;
                    }
                    else
                    {
                        // Dropped here, so the next round splits the rest only among storages that
                        // still have room.
                        temp.Quantity += capacity;
                        resourceQuantity -= capacity;
                        storages.RemoveAt(current);
                    }

                    currentDispenseStorage++;
                }

                if (resourceQuantity <= 0 || storages.Count <= 0)
                {
                    break;
                }
            }
        }

        private static void ResetResources(this IList<ResourceStorageState> storages)
        {
            for (var i = 0; i < storages.Count; i++)
            {
                var storage = storages[i];
                storage.Quantity = 0;
                storages[i] = storage;
            }
        }
    }
}
