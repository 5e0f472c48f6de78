using System;
using System.Collections;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    /// <summary>
    /// Speed trail shown while the character runs faster than its own speed, e.g. during a dash or
    /// a shield rush.
    /// </summary>
    [Serializable]
    public sealed class AccelerationEffectSettings
    {
        public Transform Parent;

        public GameObject Prefab;

        [HideInInspector]
        public GameObject GameObject;

        public void Initialize(UnitController controller)
        {
            if (Prefab == null)
            {
                Debug.LogError("AccelerationEffectSettings: Prefab reference missing");
                return;
            }
            if (Parent == null)
            {
                Parent = controller.transform;
            }

            GameObject = (GameObject)UnityEngine.Object.Instantiate(Prefab);
            GameObject.transform.parent = Parent;
            GameObject.transform.localPosition = Vector3.zero;
            GameObject.transform.localRotation = Quaternion.identity;
            GameObject.SetActive(false);

            controller.StartCoroutine(Watch(controller));
        }

        /// <summary>
        /// Runs for the character's lifetime and follows its speed each frame.
        /// </summary>
        private IEnumerator Watch(UnitController controller)
        {
            while (controller != null && GameObject != null)
            {
                var accelerated = controller.CurrSpeed > controller.Speed;
                if (GameObject.activeSelf != accelerated)
                {
                    GameObject.SetActive(accelerated);
                }
                yield return null;
            }
        }
    }
}
