/*
 * Writes one resource's current amount or its capacity, chosen by viewType, into a label through a
 * format string, refreshed in Awake and every frame.
 */
using SollaRix.Client.Model;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.UIViews {
    public sealed class PlayerResourceViewer : MonoBehaviour {
        internal enum EAmountType {
            Current,
            Capacity
        }

        [SerializeField]
        private EAmountType viewType;

        [SerializeField]
        private ResourceTypes resourceType;

        [SerializeField]
        private UILabel label;

        [SerializeField]
        private string format = "{0}";

        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        /// <summary>
        /// The default branch returns 0 for any viewType outside the two named cases.
        /// </summary>
        private int ResourceAmount {
            get {
                switch (viewType) {
                    case EAmountType.Current:
                        return resources.Get(resourceType);
                    case EAmountType.Capacity:
                        return resources.GetCapacity(resourceType);
                    default:
                        return 0;
                }
            }
        }

        private void SetView() {
            if (label != null) {
                // The amount fills placeholder {0}: with format "Gold: {0}" and 150, the label
                // reads "Gold: 150". A format that refers to {1} throws FormatException.
                label.text = string.Format(format, ResourceAmount);
            }
        }

        private void Awake() {
            if (label == null) {
                Debug.LogError("label reference missing", this);
            }

            SetView();
        }

        private void Update() {
            SetView();
        }
    }
}
