/*
 * Switches the character manager's input handling policy. Blocking installs a new
 * RelayInputHandlingPolicy, and unblocking puts back the default policy taken from the links.
 * Finishes Done at once, or Fail if no character manager was supplied.
 */
using Assets.Scripts.Client.Tutorial.UI;
using SollaRix.Client.Character;
using SollaRix.Client.Character.InputHandling;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class BlockRaidInputCommand : TutorialCommandBase
    {
        #region Serialized Data
        [SerializeField, TooltipAttribute("Block input or unblock?")] bool _blockInput;
        #endregion
        
        #region Injected Data
        private CharacterManager _charManager;
        private DefaultInputHandlingPolicy _defaultPolicy;
        #endregion

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            _charManager = links.CharacterManager;
            _defaultPolicy = links.DefaultInputHandlingPolicy;      
        }

        protected override void OnStart()
        {
            base.OnStart();

            if (_charManager == null)
            {
                Debug.LogError("CharManager is null");
                Status = TutorialCommandStatus.Fail;
                return;
            }

            if (_blockInput)
            {
                // Each block creates a fresh relay policy; unblocking restores the default policy
                // captured at initialize, not whatever policy was active before blocking.
                _charManager.ActiveInputHandlingPolicy = new RelayInputHandlingPolicy();
            }
            else
            {
                _charManager.ActiveInputHandlingPolicy = _defaultPolicy;
            }

            Status = TutorialCommandStatus.Done;
        }
    }
}
