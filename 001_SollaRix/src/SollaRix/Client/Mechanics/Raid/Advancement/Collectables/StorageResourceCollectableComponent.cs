/*
 * A storage pickup whose visibility depends on its contents. On trigger entry it reports its
 * owning building as visited to the raid's events handler, then passes each resource to the raid
 * controller as a storage resource. It then raises Collected and destroys itself.
 */
using SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.Advancement.Collectables
{
    public sealed class StorageResourceCollectableComponent : ResourceCollectableBaseComponent
    {
        public StorageResourceType StorageResourceType;

        /// <summary>
        /// Runs in Start, after Awake has created the map, so it sees amounts filled in between.
        /// Star storages always show; others show only if some amount is positive, so a map of all
        /// zeros or an empty one hides the renderers on this object (not on its children).
        /// </summary>
        private void Start()
        {
            var isEnable = false;
            if (StorageResourceType == StorageResourceType.Star)
            {
                isEnable = true;
            }
            else
            {
                foreach (var pair in Resources)
                {
                    if (pair.Value <= 0)
                    {
                        continue;
                    }
                    isEnable = true;
                    break;
                }
            }
            var renderers = GetComponents<Renderer>();
            foreach (var rend in renderers)
            {
                rend.enabled = isEnable;
            }
        }

        public override void TriggerEnter(UnitController unitController, UnityEngine.Collider source)
        {
            // With CommonRaidEventsHandler this marks the building visited and recounts the stars.
            var eventsHandler = RaidController.Instance.EventsHandler;
            if (eventsHandler != null)
            {
                eventsHandler.VisitBuilding(OwnerClientId);
            }
            var controller = RaidController.Instance;
            if (controller != null)
            {
                foreach (var pair in Resources)
                {
                    controller.CollectStorageResource(pair.Key, pair.Value, OwnerClientId);
                }
            }
            OnCollected();
            Destroy(gameObject);
        }

        public override void TriggerExit(UnitController unitController, UnityEngine.Collider source)
        {
        }
    }
}
