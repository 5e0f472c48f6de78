/*
 * Attached to a grave object in the city, it decides whether a champion's grave loot can be taken
 * and, on collection, adds that loot to the player's resources clipped to free capacity. Both
 * paths look up the champions catalog entry by ChampionCatalogId and log an error when it is
 * missing. Collecting then updates the player bill, reports the harvest by Id, passes the granted
 * amounts to ChampionGravesManager, and hides the object.
 */
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.ChampionGraves
{
    public sealed class ChampionGraveComponent : MonoBehaviour
    {
        /// <summary>
        /// A field initializer, so it is read when the component is created and
        /// PlayerModel.Instance must exist by then.
        /// </summary>
        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        public int Id { get; set; }

        public int ChampionCatalogId { get; set; }

        public bool CanBeCollected
        {
            get
            {
                var container = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(ChampionCatalogId);
                if (container == null)
                {
                    Debug.LogError(string.Format("Not found champions catalog entry for {0}.", ChampionCatalogId), this);
                    return false;
                }

                var graveLoot = container.GraveLoot;
                // Gems are not checked: collection is refused only when gold or mana loot has no
                // room at all, and partial room still counts as collectable.
                if (graveLoot.Gold > 0 && resources.GetFreeCapacity(ResourceTypes.Gold) <= 0)
                {
                    return false;
                }

                if (graveLoot.Mana > 0 && resources.GetFreeCapacity(ResourceTypes.Mana) <= 0)
                {
                    return false;
                }

                return true;
            }
        }

        public void CollectResources()
        {
            var container = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(ChampionCatalogId);
            if (container == null)
            {
                Debug.LogError(string.Format("Not found champions catalog entry for {0}.", ChampionCatalogId), this);
                return;
            }

            var graveLoot = container.GraveLoot;
            if (resources != null)
            {
                var toAdd = new Dictionary<ResourceTypes, int>
                    {
                        { ResourceTypes.Gems, graveLoot.Gems },
                        { ResourceTypes.Gold, graveLoot.Gold },
                        { ResourceTypes.Mana, graveLoot.Mana }
                    };

                // Keys are copied to a list because the loop writes back into the dictionary. Each
                // amount is clipped to free capacity, e.g. 500 gold loot with 200 free adds 200,
                // and the clipped amounts are what the Collected event receives.
                foreach (var resourceType in toAdd.Keys.ToList())
                {
                    var freeCapacity = resources.GetFreeCapacity(resourceType);
                    if (freeCapacity < toAdd[resourceType])
                    {
                        toAdd[resourceType] = freeCapacity;
                    }

                    resources.Add(resourceType, toAdd[resourceType]);
                }

                // Send bill
                PlayerIdentityScenario.Instance.UpdatePlayerBill();

                // Notify server
                PlayerIdentityScenario.Instance.HarvestChampionGrave(Id);

                ChampionGravesManager.Instance.OnCollected(this, toAdd);
            }

            // The object is hidden even when resources is null, but not when the catalog entry is
            // missing.
            gameObject.SetActive(false);
        }
    }
}
