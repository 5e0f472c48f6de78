/*
 * Drives the HUD shown while a raid replay plays. OpenScreen fills both player panels and the
 * champion list from the replay map and applies the first replay speed. It then subscribes to
 * RaidController and CharacterManager events and starts a RelayActivity whose Update refreshes the
 * energy display. The handlers copy raid events onto the controls: resources moving from defender
 * to attacker, stars, the active champion, its health and its ultimate cooldown. Completion raises
 * ReplayFinished. CloseScreen detaches every handler, stops the activity and restores a time scale
 * of 1, so each OpenScreen needs exactly one matching CloseScreen.
 */
namespace SollaRix.UIScreens.Replay {
    using Client.Character;
    using Client.Extensions;
    using Client.Mechanics.Raid;
    using Client.Mechanics.Raid.Champions;
    using Client.Network.Scenarios;
    using Client;
    using Controls;
    using Services.Containers.Champions;
    using Services.Containers.Raid;
    using Services.Containers.Raid.Maps;
    using UnityEngine;
    using Services.Enums;
    using System;

    public sealed class ReplayScreenController : MonoBehaviour {
        public ReplayScreenControls Controls;
        /// <summary>
        /// Position in Controls.ReplaySpeedTimescales of the speed now applied to Time.timeScale.
        /// </summary>
        private int _timeScaleIndex;
        private IGameLogicActivity _activity;
        /// <summary>
        /// Champion types in the order the champion list shows them, so an index into this array is
        /// also an index into Controls.Champions.Items.
        /// </summary>
        private string[] _championTypes;
        /// <summary>
        /// Item that receives health and ultimate cooldown updates; OnChampionChanged sets it.
        /// </summary>
        private int _championIndex;
        /// <summary>
        /// Starting resources of the defender, kept so each collection update can show what the
        /// defender has left.
        /// </summary>
        private int _availableGold;
        private int _availableElixir;

        public event Action<TotalRaidContainer> ReplayFinished;

        public void OpenScreen(
            ReplayRaidMapContainer mapContainer,
            int[] usedChampions,
            double spentTime,
            int attackerMainHallLevel,
            float attackerEnergy,
            float attackerMaxEnergy
        ) {
            // Every replay starts at the first configured speed, and the speed button label is
            // reset to 1x further down.
            _timeScaleIndex = 0;
            Time.timeScale = Controls.ReplaySpeedTimescales[_timeScaleIndex];

            _availableGold = mapContainer.AvailableGold;
            _availableElixir = mapContainer.AvailableMana;
            _championTypes = GetChampionTypes(usedChampions);

            Controls.Panel.SetActive(true);

            Controls.Attacker.Nickname = mapContainer.Attacker.Login;
            // The attacker starts with nothing and the defender with everything available;
            // OnResourceCollected moves the amounts from then on.
            Controls.Attacker.Gold = 0;
            Controls.Attacker.Elixir = 0;
            Controls.Attacker.ShowStars(0);

            Controls.Defender.Nickname = mapContainer.Defender.Login;
            Controls.Defender.Gold = mapContainer.AvailableGold;
            Controls.Defender.Elixir = mapContainer.AvailableMana;

            Controls.ExitButton.Click += ExitButtonOnClick;
            Controls.SpeedButton.Click += SpeedButtonOnClick;
            Controls.SpeedButton.Text = "1x";

            Controls.Champions.ShowChampions(_championTypes);
            Controls.Champions.SelectChampion(0);

            CharacterManager.Instance.HealthUpdate += OnHealthUpdate;
            CharacterManager.Instance.OnUltStart += OnOnUltStart;

            // UpdateUi runs as this activity's update callback until CloseScreen stops it.
            _activity = new RelayActivity { Update = UpdateUi };
            _activity.StartExecution();

            RaidController raidController = RaidController.Instance;
            raidController.RaidComplete += OnRaidComplete;
            raidController.ResourceCollected += OnResourceCollected;
            raidController.StarsAmountChanged += OnStarsAmountChanged;
            raidController.ChampionChanged += OnChampionChanged;
        }

        private void OnOnUltStart() {
            ChampionItemControls iCon = Controls.Champions.Items[_championIndex];
            iCon.ShowCooldown(CharacterManager.Instance.GetUltimateTotalCooldownTime);
        }

        private void UpdateUi() {
            RaidController raidController = RaidController.Instance;

            if (Controls.EnergyBar != null) {
                // Fraction of energy left, e.g. 30 of 120 gives a bar at 0.25.
                Controls.EnergyBar.value = raidController.Energy / raidController.MaxEnergy;
            }

            if (Controls.EnergyLabel != null) {
                // Seconds until energy runs out, e.g. 30 energy burning at 2 per second gives 15.
                // A burn speed of zero or less shows "never" instead of dividing by it.
                string time = raidController.EnergyBurnSpeed > 0
                    ? (raidController.Energy / raidController.EnergyBurnSpeed).ToTimeStringFromSeconds()
                    : "never";
                Controls.EnergyLabel.text = time;
            }
        }

        /// <summary>
        /// Relies on _activity having been created by OpenScreen.
        /// </summary>
        public void CloseScreen() {
            Controls.Panel.SetActive(false);
            Time.timeScale = 1f;
            Controls.ExitButton.Click -= ExitButtonOnClick;
            Controls.SpeedButton.Click -= SpeedButtonOnClick;

            RaidController raidController = RaidController.Instance;
            raidController.RaidComplete -= OnRaidComplete;
            raidController.ResourceCollected -= OnResourceCollected;
            raidController.StarsAmountChanged -= OnStarsAmountChanged;
            raidController.ChampionChanged -= OnChampionChanged;
            CharacterManager.Instance.HealthUpdate -= OnHealthUpdate;
            CharacterManager.Instance.OnUltStart -= OnOnUltStart;
            _activity.StopExecution();
        }

        private void Awake() {
            Controls.ValidateReferences(this);
        }

        private  void OnHealthUpdate(float health) {
            Controls.Champions.Items[_championIndex].Health = health;
        }

        private  void OnStarsAmountChanged(int starsAmount) {
            Controls.Attacker.ShowStars(starsAmount);
        }

        private void OnChampionChanged(RaidChampionDescription championDescription) {
            // The raid reports a champion by type, and its position in _championTypes gives the
            // matching list item.
            _championIndex = Array.IndexOf(_championTypes, championDescription.Type);
            Controls.Champions.SelectChampion(_championIndex);
            RaidController.Instance.UseSelectedChampion(false);
        }

        private void OnResourceCollected(ResourceTypes resourceTypes, int amount) {
            RaidController raidController = RaidController.Instance;

            // The event arguments are ignored. Both totals are re-read from the controller, e.g.
            // 1000 gold available with 250 collected shows 250 for the attacker and 750 for the
            // defender.
            int gold = raidController.GetResourceCollected(ResourceTypes.Gold);
            int elixir = raidController.GetResourceCollected(ResourceTypes.Mana);

            Controls.Attacker.Gold = gold;
            Controls.Attacker.Elixir = elixir;

            Controls.Defender.Gold = _availableGold - gold;
            Controls.Defender.Elixir = _availableElixir - elixir;
        }

        private void OnRaidComplete(TotalRaidContainer totalRaidContainer) {
            ReplayFinished.SafeInvoke(totalRaidContainer);
        }

        private void SpeedButtonOnClick(UIButtonController uiButtonController) {
            // Cycles through the configured speeds, e.g. with three entries index 2 advances to 3
            // and wraps back to 0.
            _timeScaleIndex++;
            if (_timeScaleIndex >= Controls.ReplaySpeedTimescales.Length) {
                _timeScaleIndex = 0;
            }

            Time.timeScale = Controls.ReplaySpeedTimescales[_timeScaleIndex];
            // The label shows the applied scale, e.g. a scale of 2 gives "2x".
            uiButtonController.Text = Time.timeScale + "x";
        }

        private void ExitButtonOnClick(UIButtonController uiButtonController) {
            RaidController.Instance.InterruptRaid();
        }

        /// <summary>
        /// Also used by the replay summary screen. Results keep the order of the identifiers, and
        /// an identifier with no catalog entry leaves a null slot at its position.
        /// </summary>
        public static string[] GetChampionTypes(int[] championIdentifiers) {
            var championTypes = new string[championIdentifiers.Length];
            for (int index = 0, length = championIdentifiers.Length; index < length; index++) {
                int identifier = championIdentifiers[index];
                ChampionsCatalogEntryContainer iChampionEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(identifier);
                if (iChampionEntry != null) {
                    championTypes[index] = iChampionEntry.Type;
                }
            }

            return championTypes;
        }
    }
}
