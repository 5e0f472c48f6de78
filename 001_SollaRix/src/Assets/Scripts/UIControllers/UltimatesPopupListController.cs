/*
 * Lets the player pick an ultimate from a popup list of the Ultimates enum names, keeps the choice
 * in CurrentUltimate, and relays start and stop requests to CharacterManager.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Character;
using UnityEngine;

namespace Assets.Scripts.UIControllers {
    public class UltimatesPopupListController : MonoBehaviour {
        public UIPopupList UltimatesPopupList;

        private void Start() {
            ResetPopupList();
        }

        private void Update() {
        }

        public void ResetPopupList() {
            UltimatesPopupList.items = new List<string>(Enum.GetNames(typeof(SollaRix.Client.UnitController.Ultimates)));
            // Selects the second enum name, so the enum needs at least two members or the index
            // throws.
            UltimatesPopupList.value = UltimatesPopupList.items[1];
        }

        public SollaRix.Client.UnitController.Ultimates CurrentUltimate;

        public void SetCurrentUltimate() {
            if (UIPopupList.current != null) {
                // Enum.Parse throws if the value is not an exact Ultimates name; until this runs,
                // CurrentUltimate holds the enum's zero value.
                CurrentUltimate = (SollaRix.Client.UnitController.Ultimates)Enum.Parse(typeof(SollaRix.Client.UnitController.Ultimates), UIPopupList.current.value);
                Debug.Log(CurrentUltimate);
            }
        }

        public void FireUltimate() {
            CharacterManager.Instance.StartUltimate(CurrentUltimate);
        }

        public void StopUltimate() {
            CharacterManager.Instance.UltStop();
        }
    }
}
