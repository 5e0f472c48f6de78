/*
 * Finishes when the raid controller reports RaidComplete. If either configured amount is nonzero,
 * the victory/defeat panel's gold and mana labels are overwritten with these values before the
 * command finishes. The totals passed with the event are not used.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Extensions;
    using SollaRix.Client.Mechanics.Raid;
    using SollaRix.Services.Containers.Raid;

    using UnityEngine;

    public sealed class WaitForEndOfRaidCommand : TutorialCommandBase
    {
        [SerializeField]
        private int _gold;

        [SerializeField]
        private int _mana;

        private RaidController _raidController;

        private VictoryDefeatPanelController _victoryDefeatPanel;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _raidController = links.RaidController;
            _victoryDefeatPanel = links.VictoryDefeatPanelController;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _raidController.RaidComplete += CallBackFunc;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _raidController.RaidComplete -= CallBackFunc;
        }

        private void CallBackFunc(TotalRaidContainer total)
        {
            _raidController.RaidComplete -= CallBackFunc;
            // Both labels are written together, so with gold 50 and mana 0 the mana label shows
            // "0"; with both at zero the labels keep their values.
            if (_gold != 0 || _mana != 0)
            {
                _victoryDefeatPanel.Controls.ManaLabel.text = _mana.ToString();
                _victoryDefeatPanel.Controls.GoldLabel.text = _gold.ToString();
            }

            Status = TutorialCommandStatus.Done;
        }
    }
}
