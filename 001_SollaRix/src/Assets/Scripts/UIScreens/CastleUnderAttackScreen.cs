/*
 * Shows a countdown while the player's castle is under attack. Show activates the screen and sets
 * the seconds left, and Update writes the remaining time each frame before subtracting that
 * frame's deltaTime.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.UIScreens
{
    public class CastleUnderAttackScreen : MonoBehaviour
    {
        public CastleUnderAttackScreenControls Controls;

        private double _secondsRemains;

        private void Update()
        {
            // Once the count is zero or below, including when Show was given a zero or negative
            // TimeSpan, the label switches to the logging-in text.
            if (_secondsRemains > 0)
            {
                Controls.TimerLabel.text = "Time remains:\n" + TimeSpan.FromSeconds(_secondsRemains).ToUIString();
                _secondsRemains -= Time.deltaTime;
            }
            else
            {
                Controls.TimerLabel.text = "Logging in, please wait";
            }
        }

        public void Show(TimeSpan timeRemains)
        {
            gameObject.SetActive(true);
            _secondsRemains = timeRemains.TotalSeconds;
        }

        public void Hide()
        {
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }

    [Serializable]
    public sealed class CastleUnderAttackScreenControls
    {
        public UILabel TimerLabel;
    }
}
