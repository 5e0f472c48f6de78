/*
 * Draws the time-left label and progress bar for a tavern preparing a character or a magic forge
 * upgrading one. Initialize takes the building, reads its current times and fixes the total.
 * Update then redraws every frame from fresh times and hides the widget once elapsed time reaches
 * the total.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;
 
namespace SollaRix.Client.UI
{
    public class ChampionTrainingProgressController : MonoBehaviour
    {
        public UIWidget ChampionTrainingProgressContainer;
        public UILabel TimeLeftLabel;
        public UIProgressBar ProgressBar;

        /// <summary>
        /// Times in seconds. _totalTime is fixed in Initialize as elapsed plus remaining, while the
        /// elapsed and remaining times refresh on every redraw.
        /// </summary>
        private float _timeElapsed;
        private float _timeRemains;
        private float _totalTime;
        private TavernAvatar _tavern;
        private MagicForgeAvatar _magicForge;

        private TimeSpan TimeElapsed { set { _timeElapsed = (float)value.TotalSeconds; } }
        private TimeSpan TimeRemains { set { _timeRemains = (float)value.TotalSeconds; } }
        
        /// <summary>
        /// The building is tested against both types; any other object leaves the times as they
        /// were, so the total would come from earlier values.
        /// </summary>
        public void Initialize(bool isActive, object building)
        {
            _tavern = building as TavernAvatar;
            _magicForge = building as MagicForgeAvatar;

            UpdateTime();
            _totalTime = _timeElapsed + _timeRemains;
            
            // Unity's overloaded null check skips the activation when the component or its object
            // has been destroyed.
            if (this != null && gameObject != null)
            {
                gameObject.SetActive(isActive);
            }
        }

        private void UpdateTime()
        {
            if (_tavern != null)
            {
                TimeElapsed = _tavern.PreparationTimeElapsed;
                TimeRemains = _tavern.PreparationTimeRemains;
            }

            if (_magicForge != null)
            {
                TimeElapsed = _magicForge.UpgradeTimeElapsed;
                TimeRemains = _magicForge.UpgradeTimeRemains;
            }
        }

        public void Redraw()
        {
            UpdateTime();

            // Any exception during the redraw is caught and dropped, leaving the widget unchanged
            // for that frame.
            try
            {
                var time = TimeSpan.FromSeconds(_timeRemains);
                TimeLeftLabel.text = time.ToUIString();
                
                // Fraction done, clamped to 0..1. With 30 s elapsed and 90 s remaining at
                // Initialize the total is 120 s, so 60 s elapsed later gives 0.5.
                var p = Mathf.Clamp01(_timeElapsed / _totalTime);
                ProgressBar.value = p;
                
                if (p >= 1f)
                {
                    gameObject.SetActive(false);
                }
            }
            catch (Exception)
            {
            }
        }

        private void Update()
        {
            Redraw();
        }
    }
}
