using System;

using SollaRix.Services.Enums;

namespace SollaRix.Client.Model
{
    /// <summary>
    /// Resources of every type; ResourceUpdated gives the type and new value.
    /// </summary>
    public interface IPlayerResources
    {
        #region Events
        /// <summary>
        /// Events of updating resources.
        /// </summary>
        event Action<ResourceTypes, int> ResourceUpdated;
        #endregion

        #region Functions

        /// <summary>
        /// Getting of resource.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <returns>Value of resource.</returns>
        int Get(ResourceTypes type);

        /// <summary>
        /// Getting an amount of accumulation of resource.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <returns>Hold value of resource.</returns>
        int GetCapacity(ResourceTypes type);

        /// <summary>
        /// Value of resource equal to capacity of type.
        /// </summary>
        /// <param name="resourceType">Resource type.</param>
        /// <returns>Condition.</returns>
        bool IsFull(ResourceTypes resourceType);

        /// <summary>
        /// Selects whether it is possible to decrease the amount of available resources.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <param name="amount">Discard amount.</param>
        /// <returns>If there are more resources than can be removed — true, otherwise - false.</returns>
        bool CanDiscard(ResourceTypes type, int amount);

        /// <summary>
        /// Adding of resource.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <param name="amount">Add amount.</param>
        void Add(ResourceTypes type, int amount);

        /// <summary>
        /// Discarding of resource.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <param name="amount">Discard amount.</param>
        void Discard(ResourceTypes type, int amount);

        /// <summary>
        /// Conversion of resources.
        /// </summary>
        /// <param name="amount">Discard amount.</param>
        /// <param name="resultType">Resource type.</param>
        /// <returns>Converted amount.</returns>
        int Convert(int amount, ResourceTypes resultType);

        #endregion
    }
}
