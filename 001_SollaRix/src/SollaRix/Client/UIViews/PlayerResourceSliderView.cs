/*
 * Fills a slider with the share of one resource's capacity that the player holds, refreshed in
 * Awake and every frame.
 */
using SollaRix.Client.Model;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.UIViews {
    public sealed class PlayerResourceSliderView : MonoBehaviour {
        [SerializeField]
        private ResourceTypes resourceType;

        [SerializeField]
        private UISlider slider;

        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        private void SetView() {
            if (slider != null) {
                // The float cast avoids integer division: 300 of 1200 gives 0.25. A capacity of 0
                // gives infinity, or NaN when the amount is also 0.
                slider.value = resources.Get(resourceType) / (float)resources.GetCapacity(resourceType);
            }
        }

        private void Awake() {
            if (slider == null) {
                Debug.LogError("slider reference missing", this);
            }

            SetView();
        }

        private void Update() {
            SetView();
        }
    }
}
