/*
 * Base for raid pickups that react when a unit enters or leaves their trigger; each subclass
 * decides what entering and leaving do.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.Collectables
{
    public abstract class CollectableItemBase : MonoBehaviour
    {
        public abstract void TriggerEnter(UnitController unitController, Collider source);

        public abstract void TriggerExit(UnitController unitController, Collider source);
    }
}
