/*
 * A pickup that, when a unit enters its trigger, hands each of its resource amounts to the running
 * raid controller, tagged with the owning building's client id, then raises Collected and destroys
 * itself.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Mechanics.Raid.Advancement.Collectables
{
    public sealed class AlleyResourceCollectableComponent : ResourceCollectableBaseComponent
    {
        public override void TriggerEnter(UnitController unitController, UnityEngine.Collider source)
        {
            var controller = RaidController.Instance;
            if (controller != null)
            {
                // Without a raid controller the resources are dropped, yet Collected still fires
                // and the object is still destroyed.
                foreach (var pair in Resources)
                {
                    controller.CollectResource(pair.Key, pair.Value, OwnerClientId);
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
