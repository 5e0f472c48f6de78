/*
 * Applies one list of ObjectSwitch entries when this component is enabled and another when it is
 * disabled, so toggling this object sets other objects' active states.
 */
using UnityEngine;

namespace SollaRix.UIControllers
{
    /// <summary>
    /// Component for switching objects on enable OnDisable
    /// </summary>
    public sealed class ObjectsSwitchComponent : MonoBehaviour
    {
        [SerializeField] ObjectSwitch[] _onEnable;     
        [SerializeField] ObjectSwitch[] _onDisable;
        private void OnEnable()
        {
            Switch(_onEnable);
        }

        private void OnDisable()
        {
            Switch(_onDisable);
        }

        private void Switch(ObjectSwitch[] switches)
        {
            foreach (var objectSwitch in switches)
            {
                // Null entries are skipped; a null Target inside an entry is logged by
                // ObjectSwitch.
                if (objectSwitch != null)
                {
                    objectSwitch.Switch();
                }
            }
        }
    }
}
