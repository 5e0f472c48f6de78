/*
 * Drives a countdown label and a progress bar for a building under construction. Assigning
 * DevContainer reads the elapsed and remaining seconds, plays the build-start sound only if the
 * previous build had finished, and marks the controller active. Update then advances both timers
 * by frame time. Completion comes from BuildingsManager, not the local timer: once Initialize
 * subscribes to DataUpdated, each update asks whether this container's build has finished and, if
 * so, raises BuildingFinished once.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using UnityEngine;

namespace SollaRix.Client.UI
{
    public class BuildingProgressController : MonoBehaviour
    {
        public UILabel TimeLeftLabel;
        public UIProgressBar ProgressBar;

        private TBDevContainer _devContainer;
        private float _timeElapsed;
        private float _timeRemains;
        private float _totalTime;

        /// <summary>
        /// Starts as an empty delegate so it can be invoked with no subscriber; OnDestroy sets it
        /// to null.
        /// </summary>
        public Action<TBDevContainer> BuildingFinished = s => { };

        /// <summary>
        /// True while no build is tracked; it starts true so the first DevContainer assignment
        /// plays the start sound.
        /// </summary>
        private bool _finalized = true;

        public void Initialize()
        {
            BuildingsManager.Instance.DataUpdated += OnDataUpdated;
        }

        public TBDevContainer DevContainer
        {
            set
            {
                _devContainer = value;

                _timeElapsed = (float)_devContainer.BuildTimeElapsed.TotalSeconds;
                _timeRemains = (float)_devContainer.BuildTimeRemains.TotalSeconds;
                // Total time comes from the server values: 30 s elapsed and 90 s remaining give
                // 120 s, so the bar starts at 0.25.
                _totalTime = _timeElapsed + _timeRemains;

                if (_finalized)
                {
                    MusicManager.PlayObjectBuildingStartSound();
                }

                _finalized = false;
            }
        }

        private void OnDestroy()
        {
            BuildingsManager.Instance.DataUpdated -= OnDataUpdated;
            BuildingFinished = null;
        }

        private void OnDataUpdated()
        {
            // Updates are ignored while nothing is tracked, so BuildingFinished fires at most once
            // per DevContainer assignment.
            if (_finalized)
            {
                return;
            }

            if (BuildingsManager.Instance.IsBuildFinished(_devContainer.ClientId))
            {
                BuildingFinished.SafeInvoke(_devContainer);
                _finalized = true;
            }
        }

        private void Update()
        {
            // The label shows the remaining time from before this frame's decrement.
            var ts = TimeSpan.FromSeconds(_timeRemains);

            TimeLeftLabel.text = ts.ToUIString();

            _timeElapsed += Time.deltaTime;
            _timeRemains -= Time.deltaTime;

            // Clamp01 keeps the bar within 0 to 1 even after the elapsed time passes the total.
            ProgressBar.value = Mathf.Clamp01(_timeElapsed / _totalTime);

            if (ProgressBar.value > 1.0f)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
