/*
 * Mutable state of one storage: id, resource type, capacity and a checked quantity, with free room
 * computed as Capacity minus Quantity.
 */
using System;
using System.Diagnostics;
using SollaRix.Services.Enums;

namespace SollaRix.Services.Algorithms.Resources
{
    public class ResourceStorageState
    {
        private int _quantity;

        // ReSharper disable once InconsistentNaming
        public int Id;

        public ResourceTypes ResourceType;

        public int Capacity;

        public int Quantity
        {
            get { return _quantity; }
            set
            {
                // Negative values throw, with id, type, value and stack trace in the message; zero
                // is allowed and values above Capacity are not checked.
                if (value < 0)
                {
                    var stackTrace = new StackTrace();
                    throw new Exception(string.Format("storage {0} resource {1} try set negative quantity {2} stacktrace {3}", Id, ResourceType, value, stackTrace));
                }

                _quantity = value;
            }
        }

        public int FreeCapacity { get { return Capacity - Quantity; } }
    }
}
