/*
 * Serializable bundle of the summary screen's UI references. ValidateReferences logs an error
 * against the given context for a missing panel or button. It hands both player panels to their
 * own checks, which also cover the rating label. Missing references are only logged and not
 * thrown, so validation never stops the screen from being set up.
 */
namespace SollaRix.UIScreens.ReplayEnd {
    using Replay.Controls;
    using ReplayEnd.Controls;
    using Services.Enums;
    using Services.Containers.Events.Raid;
    using Services.Containers.Raid;
    using Services.Containers.Raid.Maps;
    using UnityEngine;
    using Client.Extensions;

    [System.Serializable]
    public sealed class ReplayEndScreenControls {
        public GameObject Panel;
        public PlayerInfoPanelControls Defender;
        public PlayerInfoPanelControls Attacker;
        public ChampionsControls Champions;
        public ProgressControls Progress;
        public UIButtonController ExitButton;
        public UIButtonController PlayAgainButton;

        public void ValidateReferences(Object context) {
            if (Panel == null) {
                Debug.LogError("Panel reference missing!", context);
            }

            Defender.ValidateReferences(context);
            Attacker.ValidateReferences(context);

            if (ExitButton == null) {
                Debug.LogError("ExitButton reference missing!", context);
            }

            if (PlayAgainButton == null) {
                Debug.LogError("PlayAgainButton reference missing!", context);
            }
        }
    }
}
