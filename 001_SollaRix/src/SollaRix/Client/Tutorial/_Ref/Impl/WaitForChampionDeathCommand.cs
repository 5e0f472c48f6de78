/*
 * Waits for a character death, then interrupts the raid, hides the victory/defeat panel and
 * finishes. The handler is assigned directly to CharacterManager.CharacterDied, replacing whatever
 * that delegate held. Both stopping and the callback itself put back an empty lambda rather than
 * null.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Character;
    using SollaRix.Client.Mechanics.Raid;
    using static SollaRix.Client.UI.GameUI;
    using SollaRix.Services.Containers.Raid;

    public sealed class WaitForChampionDeathCommand : TutorialCommandBase
    {
        private CharacterManager _characterManager;

        private RaidController _raidController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _characterManager = links.CharacterManager;
            _raidController = links.RaidController;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _characterManager.CharacterDied = CallBackFunc;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _characterManager.CharacterDied = c => { };
        }

        private void CallBackFunc(TotalRaidContainer total)
        {
            // Cleared before the raid is interrupted, so any death reported during the
            // interruption reaches only the empty lambda.
            _characterManager.CharacterDied = c => { };
            _raidController.InterruptRaid();
            SollaRix.Client.UI.GameUI.VictoryDefeatPanelController.Controls.Panel.gameObject.SetActive(false);
            Status = TutorialCommandStatus.Done;
        }
    }
}
