/*
 * Builds one hidden instance of the stun prefab under Parent in Initialize; Enable and Disable
 * only show and hide that instance, so before Initialize both do nothing.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    /// <summary>
    /// Stars circling over a stunned character. The prefab instance is made once, hidden, and
    /// shown between Enable and Disable.
    /// </summary>
    [Serializable]
    public sealed class StunEffectSettings
    {
        public Transform Parent;

        public GameObject Prefab;

        [HideInInspector]
        public GameObject GameObject;

        public void Initialize(UnitController controller)
        {
            if (Prefab == null)
            {
                Debug.LogError("StunEffectSettings: Prefab reference missing");
                // Without a prefab GameObject stays null, and Enable and Disable are then silently
                // skipped.
                return;
            }
            if (Parent == null)
            {
                // An unset Parent falls back to the character's own transform.
                Parent = controller.transform;
            }

            GameObject = (GameObject)UnityEngine.Object.Instantiate(Prefab);
            GameObject.transform.parent = Parent;
            // Zeroing local position and rotation after parenting puts the instance exactly on
            // Parent.
            GameObject.transform.localPosition = Vector3.zero;
            GameObject.transform.localRotation = Quaternion.identity;
            GameObject.SetActive(false);
        }

        public void Enable(UnitController controller)
        {
            if (GameObject != null)
            {
                GameObject.SetActive(true);
            }
        }

        public void Disable()
        {
            if (GameObject != null)
            {
                GameObject.SetActive(false);
            }
        }
    }
}
