/*
 * Groups the replay screen's inspector references: panel, both side panels, champion slots, timer,
 * buttons, energy display and playback speeds. ValidateReferences reports any missing ones to the
 * console against the given context object.
 */
using System;
using SollaRix.Client;
using SollaRix.UIScreens.Replay.Controls;
using UnityEngine;

namespace SollaRix.UIScreens.Replay
{
    [Serializable]
    public sealed class ReplayScreenControls
    {
        public GameObject Panel;

        public DefenderPanelControls Defender;
        public AttackerPanelControls Attacker;
        public ChampionsControls Champions;

        public UILabel TimerLabel;
        public UIButtonController ExitButton;
        public UIButtonController SpeedButton;
        public UILabel EnergyLabel;
        public UISlider EnergyBar;
        /// <summary>
        /// Three default speed multipliers, editable in the inspector.
        /// </summary>
        public float[] ReplaySpeedTimescales = new float[] {1,2,4};

        /// <summary>
        /// The Champions slots and ReplaySpeedTimescales are not checked here.
        /// </summary>
        public void ValidateReferences(UnityEngine.Object context)
        {
            if (Panel == null)
            {
                Debug.LogError("Panel reference missing!", context);
            }

            Defender.ValidateReferences(context);

            // The attacker uses the inherited defender checks, so its Stars array is not
            // validated.
            Attacker.ValidateReferences(context);

            if (TimerLabel == null)
            {
                Debug.LogError("TimerLabel reference missing!", context);
            }

            if (ExitButton == null)
            {
                Debug.LogError("ExitButton reference missing!", context);
            }

            if (SpeedButton == null)
            {
                Debug.LogError("SpeedButton reference missing!", context);
            }

            if (EnergyLabel == null)
            {
                Debug.LogError("EnergyLabel reference missing!", context);
            }

            if (EnergyBar == null)
            {
                Debug.LogError("EnergyBar reference missing!", context);
            }
        }
    }
}
