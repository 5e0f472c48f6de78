using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Services.Containers.Champions;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo
{
    /// <summary>
    /// One champion's card: portrait, name, level, description, health and energy. The tavern
    /// shows it as plain info or with the training time left; the magic forge shows it as the
    /// change from one level to the next, with an upgrade button that raises UpgradeChampion.
    /// </summary>
    public sealed class ChampionInfoWindowController : MonoBehaviour
    {
        [SerializeField]
        private ChampionInfoWindowControls _controls;

        [SerializeField]
        private string _levelFormat = "Level {0}";

        /// <summary>
        /// The entry the upgrade button hands on: the next level shown by ShowUpgrade.
        /// </summary>
        private ChampionsCatalogEntryContainer _upgradeTarget;

        /// <summary>
        /// Set by ShowInfo(TavernAvatar) so the training time left counts down while shown.
        /// </summary>
        private TavernAvatar _tavern;

        /// <summary>
        /// Raised with the next-level entry when the upgrade button is clicked; the window hides
        /// first.
        /// </summary>
        public event Action<ChampionsCatalogEntryContainer> UpgradeChampion;

        /// <summary>
        /// Plain info; showTraining shows the training block with the full preparation time.
        /// </summary>
        public void ShowInfo(ChampionsCatalogEntryContainer champion, bool showTraining)
        {
            _tavern = null;
            _upgradeTarget = null;
            if (champion == null)
            {
                Debug.LogError("ShowInfo: champion is null", this);
                return;
            }

            ShowChampion(champion);
            _controls.Health.text = champion.Health.ToUIString();
            _controls.Energy.text = champion.Energy.ToUIString();

            _controls.UpgradeContainer.SetActive(false);
            _controls.TrainingContainer.SetActive(showTraining);
            if (showTraining)
            {
                _controls.TrainingTime.text = champion.PreparationTime.ToUIString();
            }

            Show();
        }

        /// <summary>
        /// Info on the champion the tavern is training, with the time left.
        /// </summary>
        public void ShowInfo(TavernAvatar tavern)
        {
            var champion = tavern != null ? tavern.GetChampionsCatalogEntryContainer() : null;
            if (champion == null)
            {
                Debug.LogError("ShowInfo: tavern trains no known champion", this);
                return;
            }

            ShowInfo(champion, true);
            _tavern = tavern;
            UpdateTrainingTime();
        }

        /// <summary>
        /// Shows next as the change from current, e.g. health "300 + 50"; showUpgrade adds the
        /// upgrade price, time and button.
        /// </summary>
        public void ShowUpgrade(ChampionsCatalogEntryContainer current, ChampionsCatalogEntryContainer next, bool showUpgrade)
        {
            _tavern = null;
            if (current == null || next == null)
            {
                Debug.LogError("ShowUpgrade: champion level is null", this);
                return;
            }

            ShowChampion(next);
            _controls.Health.text = FormatChange(current.Health, next.Health);
            _controls.Energy.text = FormatChange(current.Energy, next.Energy);

            _controls.TrainingContainer.SetActive(false);
            _controls.UpgradeContainer.SetActive(showUpgrade);
            _upgradeTarget = showUpgrade ? next : null;
            if (showUpgrade)
            {
                _controls.UpgradePrice.text = next.UpgradePrice.ToUIString();
                _controls.UpgradeTime.text = next.UpgradeTime.ToUIString();
            }

            Show();
        }

        private void ShowChampion(ChampionsCatalogEntryContainer champion)
        {
            _controls.Title.text = string.IsNullOrEmpty(champion.Name) ? champion.Type : champion.Name;
            _controls.Level.text = string.Format(_levelFormat, champion.Level);
            _controls.Description.text = champion.Description;
            if (!string.IsNullOrEmpty(champion.BigIcon))
            {
                AtlasHolder.ShowIcon(_controls.Portrait, champion.BigIcon, false);
            }
        }

        private static string FormatChange(float current, float next)
        {
            var change = next - current;
            return change > 0 ? string.Format("{0} + {1}", current.ToUIString(), change.ToUIString()) : next.ToUIString();
        }

        private void Show()
        {
            gameObject.SetActive(true);
            _controls.CloseButton.Click -= CloseButtonOnClick;
            _controls.CloseButton.Click += CloseButtonOnClick;
            _controls.UpgradeButton.Click -= UpgradeButtonOnClick;
            _controls.UpgradeButton.Click += UpgradeButtonOnClick;
        }

        private void Hide()
        {
            _controls.CloseButton.Click -= CloseButtonOnClick;
            _controls.UpgradeButton.Click -= UpgradeButtonOnClick;
            _tavern = null;
            gameObject.SetActive(false);
        }

        private void Update()
        {
            if (_tavern != null)
            {
                UpdateTrainingTime();
            }
        }

        private void UpdateTrainingTime()
        {
            var remains = _tavern.PreparationTimeRemains;
            _controls.TrainingTime.text = (remains < TimeSpan.Zero ? TimeSpan.Zero : remains).ToUIString();
        }

        private void CloseButtonOnClick(UIButtonController buttonController)
        {
            Hide();
        }

        private void UpgradeButtonOnClick(UIButtonController buttonController)
        {
            var target = _upgradeTarget;
            Hide();
            if (target != null)
            {
                UpgradeChampion.SafeInvoke(target);
            }
        }
    }

    [Serializable]
    public sealed class ChampionInfoWindowControls
    {
        public UIButtonController CloseButton;
        public UILabel Title;
        public UILabel Level;
        public UISprite Portrait;
        public UILabel Description;
        public UILabel Health;
        public UILabel Energy;

        public GameObject TrainingContainer;
        public UILabel TrainingTime;

        public GameObject UpgradeContainer;
        public UILabel UpgradePrice;
        public UILabel UpgradeTime;
        public UIButtonController UpgradeButton;
    }
}
