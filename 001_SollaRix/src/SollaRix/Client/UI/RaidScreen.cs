/*
 * Runs the in-raid HUD. Each OpenScreen variant chooses a raid-complete handler and adjusts the
 * info panel, always through PrepareScreen. PrepareScreen wires RaidController and
 * CharacterManager callbacks to this screen, starts an activity that refreshes gold, mana and
 * energy, and pauses the raid behind a tap-to-start background. OnStartRun unpauses the raid and
 * rebuilds the health display, and OnNextCharacterSelection pauses it again and shows the champion
 * palette. On completion, the chosen handler either closes the screen and shows the victory/defeat
 * panel, whose Return click raises EndRaidRequest, or raises EndRaidRequest at once. CloseScreen,
 * also called from OnDestroy, hides the panel, removes the wiring and stops the activity.
 */
using System;
using Assets.Scripts.UIControllers;
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.UIScreens;
using SollaRix.Client.UIScreens.Raid;
using SollaRix.Services.Containers.Raid;
using UnityEngine;

namespace SollaRix.Client.UI
{
    public class RaidScreen : MonoBehaviour
    {
        [Serializable]
        public sealed class RaidСontrols
        {
            public Color NormalRaidTimeColor = Color.white;
            public Color LowRaidTimeColor = Color.red;
            public UISlider HealthBar;
            public HealthBarController HealthBarController;
            public GameObject Panel;
            public ChampionsPalleteController ChampionsPallete;
            public RaidStarsController RaidStars;
            public UILabel GoldLabel;
            public UILabel ManaLabel;
            public UIButtonController EndRaidButton;
            public UILabel RatingLabel;
            public UIWidget RatingContainer;
            public UILabel NicknameLabel;
            public UIWidget RaidInfoPanel;
            public UILabel EnergyLabel;
            public UISlider EnergyBar; 
            public GameObject TapToStartBackground;
        }

        public RaidСontrols Controls;
        public event Action EndRaidRequest;

        private IGameLogicActivity _activityUpdate;
        private int _timerValue;
        private float _timerStart;
        /// <summary>
        /// Makes OnDefRaidComplete skip the victory/defeat panel. OpenScreenTutorial sets it, and
        /// the Pvp and Own openings reset it to false. The Pve and editor openings leave it
        /// unchanged, but their handlers never read it.
        /// </summary>
        private bool _isThatShittyBerserkerTutorialReplayRaid;
        /// <summary>
        /// Set by each OpenScreen variant and called by OnRaidComplete, so the same RaidComplete
        /// event ends up in different flows per raid type.
        /// </summary>
        private Action<TotalRaidContainer> RaidCompleteHandler;
        /// <summary>
        /// Resolves to RaidController.Instance on every access, never cached.
        /// </summary>
        private IRaidChampionsController _raidChampionsController { get { return RaidController.Instance; } }
        private ChampionsPalleteItemController itemWating;

        /// <summary>
        /// opponentId is only written to the log.
        /// </summary>
        public void OpenScreenPvp(int opponentId, string opponentLogin)
        {
            RaidCompleteHandler = OnDefRaidComplete;
            _isThatShittyBerserkerTutorialReplayRaid = false;

            PrepareScreen();

            // Only PvP subscribes to star changes, so the rating label is refreshed live in this
            // mode alone; ClearEvents removes the subscription.
            RaidController.Instance.StarsAmountChanged += OnStarsAmountChanged;

            Controls.RaidInfoPanel.gameObject.SetActive(true);
            Controls.NicknameLabel.text = opponentLogin;
            Controls.NicknameLabel.gameObject.SetActive(true);
            Controls.RatingContainer.gameObject.SetActive(true);
            Controls.RatingLabel.text = RaidController.Instance.ObtainedRating.ToString();

            Debug.LogWarning("Start pvp raid: " + opponentLogin + " id: " + opponentId);
        }
        /// <summary>
        /// RatingContainer is hidden because PvE shows the map name in place of an opponent and
        /// rating.
        /// </summary>
        public void OpenScreenPve(string mapName)
        {
            RaidCompleteHandler = OnPveRaidComplete;

            PrepareScreen();

            Controls.RaidInfoPanel.gameObject.SetActive(true);
            Controls.NicknameLabel.text = mapName;
            Controls.NicknameLabel.gameObject.SetActive(true);
            Controls.RatingContainer.gameObject.SetActive(false);
        }
        public void OpenScreenOwn()
        {
            RaidCompleteHandler = OnDefRaidComplete;
            _isThatShittyBerserkerTutorialReplayRaid = false;

            PrepareScreen();

            // The info panel stays hidden for the player's own raid, so the nickname and rating
            // are not shown.
            Controls.RaidInfoPanel.gameObject.SetActive(false);
        }
        public void OpenScreenTutorial(bool isThatShittyBerserkerTutorialReplayRaid)
        {
            _isThatShittyBerserkerTutorialReplayRaid = isThatShittyBerserkerTutorialReplayRaid;

            RaidCompleteHandler = OnDefRaidComplete;
            PrepareScreen();
            // RaidInfoPanel visibility is not touched here and stays as the previous opening left
            // it.
            Controls.NicknameLabel.text = MapManager.Instance.Map.Name;
        }

        #region only for editor

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed from builds where
        /// UNITY_EDITOR is not defined.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public void OpenScreenEditor()
        {
            RaidCompleteHandler = OnEditorRaidComplete;
            PrepareScreen();
        }

        #endregion

        /// <summary>
        /// Undoes PrepareScreen: the panel is hidden when present, and then all subscriptions and
        /// the update activity are removed.
        /// </summary>
        public void CloseScreen()
        {
            if (Controls.Panel != null)
            {
                Controls.Panel.SetActive(false);
            }

            ClearEvents();
            StopActivities();
        }

        #region HealthBar

        /// <summary>
        /// Negative values are clamped to 0 (for example -0.2 becomes 0), but there is no upper
        /// clamp.
        /// </summary>
        public void HealthBarChange(float value)
        {
            if (value < 0) value = 0;

            Controls.HealthBar.value = value;
        }

        /// <summary>
        /// Same clamp as HealthBarChange for integer health, so -5 is passed on as 0.
        /// </summary>
        public void HealthBarUpdate(int value)
        {
            if (value < 0) value = 0;

            Controls.HealthBarController.UpdateHealth(value);
        }

        public void HealthBarReset()
        {
            Controls.HealthBarController.Reset();
        }

        public void HealthBarStartInvincibility()
        {
            Controls.HealthBarController.StartInvincibility();
        }

        public void HealthBarStopInvincibility()
        {
            Controls.HealthBarController.StopInvincibility();
        }


        #endregion

        private void OnDestroy()
        {
            CloseScreen();
        }

        /// <summary>
        /// Each -= is a no-op when the handler was never added, for example the PvP-only
        /// StarsAmountChanged handler after a PvE raid.
        /// </summary>
        private void ClearEvents()
        {
            RaidController.Instance.RaidComplete -= OnRaidComplete;
            RaidController.Instance.NextCharacterSelection -= OnNextCharacterSelection;
            RaidController.Instance.StarsAmountChanged -= OnStarsAmountChanged;

            Controls.ChampionsPallete.SelectedItemChanged -= ChampionsPalleteOnSelectedItemChanged;
            Controls.ChampionsPallete.SelectedItemPressed -= ChampionsPalettePressedUltimate;

            Controls.EndRaidButton.Click -= EndRaidButtonOnClick;

            CharacterManager.Instance.OnStartRun -= OnStartRun;

            // PrepareScreen assigns these callbacks with =, so they are cleared by setting them to
            // null, not by removing handlers.
            CharacterManager.Instance.HealthUpdate = null;
            CharacterManager.Instance.UpdateHealthBar = null;
            CharacterManager.Instance.HealthBarStartInvincibility = null;
            CharacterManager.Instance.HealthBarStopInvincibility = null;
        }

        /// <summary>
        /// Subscriptions here use += and only ClearEvents removes them, so each opening expects a
        /// CloseScreen before the next one.
        /// </summary>
        public void PrepareScreen()
        {
            // Stops the activity from a previous opening before StartActivities replaces the
            // reference. Otherwise the old activity would keep updating with no handle to stop it.
            StopActivities();

            MusicManager.PlayRaidMusic();

            Controls.Panel.SetActive(true);
            Controls.EndRaidButton.Click += EndRaidButtonOnClick;
            HealthBarReset();
            CharacterManager.Instance.HealthUpdate = HealthBarChange; 
            CharacterManager.Instance.UpdateHealthBar = HealthBarUpdate;
            CharacterManager.Instance.HealthBarStartInvincibility = HealthBarStartInvincibility;
            CharacterManager.Instance.HealthBarStopInvincibility = HealthBarStopInvincibility;
            
            RaidController.Instance.RaidComplete += OnRaidComplete;
            RaidController.Instance.NextCharacterSelection += OnNextCharacterSelection;

            Controls.RaidStars.Initialize();

            StartActivities();

            CharacterManager.Instance.OnStartRun += OnStartRun;

            var champions = Controls.ChampionsPallete;
            champions.SelectedItemChanged += ChampionsPalleteOnSelectedItemChanged;
            champions.SelectedItemPressed += ChampionsPalettePressedUltimate;

            // Each raid starts paused with the tap-to-start background shown, and OnStartRun lifts
            // the pause.
            IsRaidPaused = true;
        }

        #region Activity Update

        /// <summary>
        /// The setter keeps RaidController's pause flag and the tap-to-start background in step.
        /// The getter reads only the controller.
        /// </summary>
        [Obsolete("Must be rewritten. Quickfix for TRAP-2979")]
        private bool IsRaidPaused
        {
            set
            {
                RaidController.Instance.IsRaidPaused = value;
                Controls.TapToStartBackground.SetActive(value);
            }
            get { return RaidController.Instance.IsRaidPaused; }
        }

        #endregion
        #region Events

        /// <summary>
        /// Only asks the raid commands marshall to interrupt; the screen itself is not closed here.
        /// </summary>
        private void EndRaidButtonOnClick(UIButtonController uiButtonController)
        {
            RaidController.Instance.RaidCommandsMarshall.SetInterruptRaid();
        }

        private void StopActivities()
        {
            _activityUpdate.StopExecution();
        }

        private void StartActivities()
        {
            // Creates a new activity bound to Controls each time, and its Update delegate receives
            // those controls.
            _activityUpdate = new RelayActivity<RaidСontrols>(Controls)
            {
                Update = UpdateUiControls
            };
            _activityUpdate.StartExecution();
        }

        /// <summary>
        /// Each control is null-checked on its own, so a missing label does not stop the other
        /// controls from updating.
        /// </summary>
        private void UpdateUiControls(RaidСontrols controls)
        {
            if (controls == null)
                return;

            var raidData = RaidController.Instance;

            if (controls.GoldLabel != null)
                controls.GoldLabel.text = raidData.GetResourceCollected(Services.Enums.ResourceTypes.Gold).ToUIString();
            if (controls.ManaLabel != null)
                controls.ManaLabel.text = raidData.GetResourceCollected(Services.Enums.ResourceTypes.Mana).ToUIString();
            // Remaining time is Energy / EnergyBurnSpeed seconds, so 120 energy burning at 2 per
            // second shows 60 seconds. A burn speed of 0 or less shows "never" and avoids dividing
            // by zero.
            if (controls.EnergyLabel != null)
                controls.EnergyLabel.text = raidData.EnergyBurnSpeed > 0
                    ? (raidData.Energy / raidData.EnergyBurnSpeed).ToTimeStringFromSeconds()
                    : "never";
            if (controls.EnergyBar != null)
                controls.EnergyBar.value = raidData.Energy / raidData.MaxEnergy;
        }

        /// <summary>
        /// Pauses the raid and swaps both health bar forms for the champion palette so the next
        /// champion can be picked.
        /// </summary>
        private void OnNextCharacterSelection(RaidChampionDescription desc)
        {
            IsRaidPaused = true;

            Controls.HealthBar       .gameObject.SetActive(false);
            Controls.HealthBarController.gameObject.SetActive(false);

            Controls.ChampionsPallete.gameObject.SetActive(true);
        }

        private void ChampionsPalleteOnSelectedItemChanged(string selected)
        {
            _raidChampionsController.TryChangeChampion(selected);
        }

        private void ChampionsPalettePressedUltimate(string selected)
        {
            _raidChampionsController.TryStartUltimateOfCurrentChampion(selected);
        }

        private void OnStartRun(CharacterManager characterManager)
        {
            CharacterManager.Instance.ActiveInputHandlingPolicy = Client.Character.InputHandling.InputHandlingPolicy.Default;

            // Paused here means the first start or a restart after a character selection, so the
            // selected champion starts fresh. Otherwise the run continues the previous
            // controllers.
            if (IsRaidPaused)
    {
                RaidController.Instance.UseSelectedChampion(true);
            }
            else
            {
                RaidController.Instance.UseSelectedChampion(false);
                RaidController.Instance.ContinuePreviousControllers();
    }

            // Must come after the branch above, which reads the paused state to choose the path.
            IsRaidPaused = false;

            Controls.RatingLabel.text = RaidController.Instance.ObtainedRating.ToString();

            // Resets the health manager to one item worth the character's maximum health.
            HealthManager.Instance.HealthItemsNumber = 1;
            HealthManager.Instance.ItemHealthAmount  = CharacterManager.Character.Settings.MaxHealth;
            // The controller object is deactivated, reset and then reactivated, while the slider
            // form stays hidden.
            Controls.HealthBarController.gameObject.SetActive(false);
            HealthBarReset();
            Controls.HealthBar          .gameObject.SetActive(false);
            Controls.HealthBarController.gameObject.SetActive(true);
            // The health bar is only filled from current health when a character exists.
            if (CharacterManager.Character != null)
            HealthBarUpdate( CharacterManager.Character.CurrHealth);
        }

        /// <summary>
        /// The star count argument is ignored; the label is rebuilt from ObtainedRating.
        /// </summary>
        private void OnStarsAmountChanged(int stars)
        {
            Controls.RatingLabel.text = RaidController.Instance.ObtainedRating.ToString();
        }

        private void OnRaidComplete(TotalRaidContainer totalRaidContainer)
        {
            RaidCompleteHandler.SafeInvoke(totalRaidContainer);
        }

        private void OnEditorRaidComplete(TotalRaidContainer totalRaidContainer)
        {
            GameUI.CityEditor.ReOpenScreen();
        }

        /// <summary>
        /// If the raid actually started, the screen closes and the victory/defeat panel is shown,
        /// and EndRaidRequest is deferred until Return is clicked. Otherwise EndRaidRequest is
        /// raised immediately.
        /// </summary>
        private void OnPveRaidComplete(TotalRaidContainer totalRaidContainer)
        {
            if (RaidController.Instance.RaidStarted)
            {
                CloseScreen();
                GameUI.VictoryDefeatPanelController.ReturnClicked += VictoryDefeatPanelControllerOnReturnClicked;
                GameUI.VictoryDefeatPanelController.RaidComplete(totalRaidContainer, true, false);
            }
            else
            {
                EndRaidRequest.SafeInvoke();
            }
        }

        private void OnDefRaidComplete(TotalRaidContainer totalRaidContainer)
        {
            if (RaidController.Instance.RaidStarted && !_isThatShittyBerserkerTutorialReplayRaid)
            {
                CloseScreen();
                GameUI.VictoryDefeatPanelController.ReturnClicked += VictoryDefeatPanelControllerOnReturnClicked;
                // The second argument is true for every raid class except PvP, while the PvE
                // handler passes false for the third argument where this one passes true.
                GameUI.VictoryDefeatPanelController.RaidComplete(totalRaidContainer, RaidController.Instance.RaidClass != Services.Enums.Raid.RaidClass.Pvp, true);
            }
            else
            {
                EndRaidRequest.SafeInvoke();
            }
        }

        private void VictoryDefeatPanelControllerOnReturnClicked()
        {
            // The handler unsubscribes itself first. Each raid completion adds a fresh
            // subscription, so without this one Return click would fire once per earlier raid.
            GameUI.VictoryDefeatPanelController.ReturnClicked -= VictoryDefeatPanelControllerOnReturnClicked;
            EndRaidRequest.SafeInvoke();
        }

        #endregion
    }
}
