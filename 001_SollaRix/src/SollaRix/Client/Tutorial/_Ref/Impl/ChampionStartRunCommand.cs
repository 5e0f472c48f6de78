/*
 * Starts the character manager's run when the command starts and reports Done in the same call;
 * the manager comes from the links during initialize.
 */
using SollaRix.Client.Character;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ChampionStartRunCommand : TutorialCommandBase
    {
        #region Runtime Data
        private CharacterManager _characterManager;
        #endregion

        #region Protected
        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _characterManager = links.CharacterManager;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _characterManager.StartRun();
            Status = TutorialCommandStatus.Done;
        }
        #endregion
    }
}
