/*
 * Base for raid resource pickups. Awake makes the attached collider a trigger and creates an empty
 * resource map for subclasses to read on collection, and OnCollected lets subclasses raise the
 * Collected event.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Raid.Collectables;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.Advancement.Collectables
{
    public abstract class ResourceCollectableBaseComponent : CollectableItemBase
    {
        /// <summary>
        /// Replaced with a new empty map in Awake, so amounts must be assigned after Awake has run
        /// or they are lost.
        /// </summary>
        public Dictionary<ResourceTypes, int> Resources;
        public int OwnerClientId;
        public int OwnerCatalogId;
        public event Action Collected;

        protected ResourceCollectableBaseComponent()
        {
        }

        private void Awake()
        {
            var collider = GetComponent<Collider>();
            if (collider == null)
            {
                Debug.LogError("Collider missing", this);
            }
            else
            {
                collider.isTrigger = true;
            }
            Resources = new Dictionary<ResourceTypes, int>();
        }

        protected void OnCollected()
        {
            Collected.SafeInvoke();
        }
    }
}
