/*
 * Fires a tutorial start condition when either of two marked UI buttons is clicked. Initialize
 * looks up both buttons in the marker library by their hashes, takes each target's
 * UIButtonController and subscribes one shared handler to its Click event; each click then raises
 * ConditionMet with the configured tutorial. Dispose removes the handler again. A missing marker,
 * target or controller only logs an error and leaves that button unwatched.
 */
using System;
using Assets.Scripts.Client.Tutorial.Triggers;
using SollaRix.Client.Extensions;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial._Ref;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace Assets.Scripts.Client.Tutorial.Triggers
{
    public class ChampionTrainingTutorialTrigger : TutorialTrigger
    {
        #region Serialized data

        [SerializeField] private TutorialCommandsRoot _tutorial;
        [SerializeField, TutorialMarkerHash] private string _playerCastleRaidButtonHash;
        [SerializeField, TutorialMarkerHash] private string _battleMapButtonHash;
        /// <summary>
        /// Returned by RestartsTutorial; the base class returns false there.
        /// </summary>
        [SerializeField] private bool _restartsTutorial;

        #endregion

        #region Runtime data

        private UIButtonController _playerCastleRaidButton;
        private UIButtonController _battleMapButton;

        #endregion

        #region Public interface

        public override event Action<ITutorialTrigger, TutorialCommandsRoot> ConditionMet;

        #endregion


        public override void Initialize(ITutorialCommandLinks links)
        {
            var marker = links.Markers.Get(_playerCastleRaidButtonHash);
            if (marker != null && marker.Target != null)
                _playerCastleRaidButton = marker.Target.GetComponent<UIButtonController>();

            marker = links.Markers.Get(_battleMapButtonHash);
            if (marker != null && marker.Target != null)
                _battleMapButton = marker.Target.GetComponent<UIButtonController>();

            // The handler stays subscribed after it fires, so every later click on either button
            // raises ConditionMet again until Dispose.
            if (_playerCastleRaidButton == null)
                Debug.LogError("Unable to locate PlayerCastleRaidButton");
            else
                _playerCastleRaidButton.Click += ButtonOnClick;

            if (_battleMapButton == null)
                Debug.LogError("Unable to locate BattleMapButton");
            else
                _battleMapButton.Click += ButtonOnClick;
        }

        private void ButtonOnClick(UIButtonController uiButtonController)
        {
            ConditionMet.SafeInvoke(this, _tutorial);
        }

        public override bool RestartsTutorial
        {
            get { return _restartsTutorial; }
        }

        public override void Dispose()
        {
            // These null checks mirror Initialize: a button that was never found was never
            // subscribed.
            if (_playerCastleRaidButton != null) _playerCastleRaidButton.Click -= ButtonOnClick;
            if (_battleMapButton != null) _battleMapButton.Click -= ButtonOnClick;
        }
    }
}
