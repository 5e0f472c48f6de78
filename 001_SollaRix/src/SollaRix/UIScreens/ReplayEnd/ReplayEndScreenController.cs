/*
 * Shows the summary after a replay. Awake validates the serialized controls and attaches the exit
 * and play-again handlers. OpenScreen fills the attacker and defender panels, stars and champion
 * list from the replay map, the raid event's rating changes and the final raid result, then shows
 * the panel. The button handlers only raise ExitRequest or PlayAgainRequest, leaving the next step
 * to subscribers. CloseScreen only hides the panel, so the button handlers stay attached between
 * openings.
 */
namespace SollaRix.UIScreens.ReplayEnd {
    using System;
    using Client.Extensions;
    using Replay;
    using Services.Containers.Events.Raid;
    using Services.Containers.Raid;
    using Services.Containers.Raid.Maps;
    using Services.Enums;
    using UnityEngine;
    using System.Collections.Generic;

    public sealed class ReplayEndScreenController : MonoBehaviour {
        [SerializeField]
        private ReplayEndScreenControls _controls;

        public event Action PlayAgainRequest;
        public event Action ExitRequest;

        private TotalRaidContainer _totalRaidContainer;

        private void Awake() {
            _controls.ValidateReferences(this);

            // Handlers are attached here rather than in OpenScreen, so reopening the screen does
            // not add them a second time.
            if (_controls.ExitButton != null) {
                _controls.ExitButton.Click += ExitButtonOnClick;
            }

            if (_controls.PlayAgainButton != null) {
                _controls.PlayAgainButton.Click += PlayAgainButtonOnClick;
            }
       }

        public void OpenScreen(ReplayRaidMapContainer replayRaidMapContainer, EventRaidInfoContainer eventRaidInfoContainer, TotalRaidContainer totalRaidContainer) {
            _totalRaidContainer = totalRaidContainer;

            // Loot totals are summed from the looted buildings of the final raid result.
            var looted = GetLootedResource(ResourceTypes.Gold, totalRaidContainer.LootedBuildings);
            var lootedMana = GetLootedResource(ResourceTypes.Mana, totalRaidContainer.LootedBuildings);

            _controls.Attacker.Nickname = replayRaidMapContainer.Attacker.Login;
            _controls.Attacker.Gold = looted;
            _controls.Attacker.Elixir = lootedMana;
            _controls.Attacker.Rating = eventRaidInfoContainer.AttackerRatingDiff;
            _controls.Defender.Nickname = replayRaidMapContainer.Defender.Login;
            // The defender shows its starting amounts, not what remains after the loot.
            _controls.Defender.Gold = replayRaidMapContainer.AvailableGold;
            _controls.Defender.Elixir = replayRaidMapContainer.AvailableMana;
            _controls.Defender.Rating = eventRaidInfoContainer.DefenderRatingDiff;
            _controls.Progress.ShowStars(_totalRaidContainer.StarsAmount);
            // Uses the same lookup as the replay HUD, so both screens list champions in the same
            // order.
            _controls.Champions.ShowChampions(ReplayScreenController.GetChampionTypes(replayRaidMapContainer.UsedChampions));

            _controls.Panel.SetActive(true);
        }

        public void CloseScreen() {
            _controls.Panel.SetActive(false);
        }

        private void PlayAgainButtonOnClick(UIButtonController uiButtonController) {
            PlayAgainRequest.SafeInvoke();
        }

        private void ExitButtonOnClick(UIButtonController uiButtonController) {
            ExitRequest.SafeInvoke();
        }

        /// <summary>
        /// Adds Loot for every entry of the requested type, e.g. gold 100, mana 50, gold 30 gives
        /// 130 for gold. An empty list gives 0.
        /// </summary>
        private static int GetLootedResource(ResourceTypes resourceType, IList<RobberryContainer> robberryContainers) {
            var total = 0;

            for (int index = 0, length = robberryContainers.Count; index < length; index++) {
                var robberryContainer = robberryContainers[index];
                if (robberryContainer.ResourceType == resourceType) {
                    total += robberryContainer.Loot;
                }
            }

            return total;
        }
    }
}
