/*
 * Turns the tutorial screen's input blocker on or off, as _blockInput says, and finishes Done at
 * once. It finishes Fail instead if the links supplied no tutorial screen.
 */
using Assets.Scripts.Client.Tutorial.UI;
using SollaRix.Client.Tutorial.UI;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class BlockInputCommand : TutorialCommandBase
    {
        [SerializeField, TooltipAttribute("Block input or unblock?")] bool _blockInput;
        private ITutorialScreenController _tutorialScreen;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _tutorialScreen = links.TutorialScreen;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The screen is checked at start, so a missing screen shows up as a Fail status rather
            // than an exception.
            if (_tutorialScreen == null)
            {
                Debug.LogErrorFormat("Tutorial screen not found");
                Status = TutorialCommandStatus.Fail;
                return;
            }
            _tutorialScreen.BlockInput(_blockInput);
            Status = TutorialCommandStatus.Done;
        }
    }
}
