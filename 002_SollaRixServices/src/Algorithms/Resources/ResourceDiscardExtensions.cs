/*
 * Removes a resource amount from several storages and returns how much could not be removed. It
 * works on a new list holding only the storages with stock. It first takes an equal share from
 * each, then takes the remainder and any shortfalls from the fullest storage until nothing is
 * owed. Storage objects change in place, but removals only touch the copied list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaRix.Services.Algorithms.Resources
{
    public static class ResourceDiscardExtensions
    {
        public static int DiscardResources(this IList<ResourceStorageState> storages, int amount)
        {
            return EmptyStorages(storages).DiscardResourcesInternal(amount);
        }

        private static int DiscardResourcesInternal(this IList<ResourceStorageState> storages, int amount)
        {
            var leftAmount = 0;
            var currentDislodgeStorage = 0;
            var totalStorages = storages.Count;
            var current = 0;

            // With no stocked storage nothing is taken and the whole amount comes back; this also
            // avoids dividing by zero below.
            if (storages.Count <= 0) return amount;

            // Example: 10 over 3 storages gives part 3 and leftAmount 1.
            var part = amount / storages.Count;
            leftAmount = amount - storages.Count * part;

            // current advances only when a storage stays, because RemoveAt shifts the next storage
            // into the same index.
            while (currentDislodgeStorage < totalStorages)
            {
                var temp = storages[current];

                var quantity = temp.Quantity;

                if (quantity >= part)
                {
                    temp.Quantity -= part;
                    current++;
                }
                else
                {
                    // A storage too small for its share is emptied and the shortfall moves to
                    // leftAmount; e.g. part 3 on quantity 1 adds 2.
                    leftAmount += part - temp.Quantity;
                    temp.Quantity = 0;
                    storages.RemoveAt(current);
                }

                currentDislodgeStorage++;
            }

            while (leftAmount != 0)
            {
                var temp = storages.MostFullStorage();
                if (temp == null)
                {
                    break;
                }

                if (temp.Quantity >= leftAmount)
                {
                    temp.Quantity -= leftAmount;
                    leftAmount = 0;
                }
                else
                {
                    leftAmount -= temp.Quantity;
                    temp.Quantity = 0;
                    storages.Remove(temp);
                }
            }

            return leftAmount;
        }

        private static List<ResourceStorageState> EmptyStorages(this IEnumerable<ResourceStorageState> storages)
        {
            return new List<ResourceStorageState>(storages.Where(s => s.Quantity > 0));
        }

        /// <summary>
        /// Strict &gt; keeps the first of equally full storages; returning null for an empty list
        /// ends the second loop.
        /// </summary>
        private static ResourceStorageState MostFullStorage(this IList<ResourceStorageState> storages)
        {
            if (storages == null || storages.Count < 1)
            {
                return null;
            }

            var returnVal = storages[0];

            for (var i = 1; i < storages.Count; i++)
            {
                var temp = storages[i];
                if (temp.Quantity > returnVal.Quantity)
                {
                    returnVal = temp;
                }
            }

            return returnVal;
        }
    }
}
