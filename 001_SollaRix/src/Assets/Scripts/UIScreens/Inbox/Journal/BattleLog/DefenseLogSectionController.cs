/*
 * Journal section that lists the raids the local player did not launch and coordinates revenge
 * across its rows. On each Initialize it attaches to every defense row's click and loaded events.
 * A click is forwarded outward as a revenge request carrying the raid id, and it turns every row's
 * revenge button off. A loaded notice from any row turns them all back on. Pooled rows of other
 * types are skipped.
 */
using System;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.UIScreens.Inbox.Journal;

namespace Assets.Scripts.UIScreens.Inbox.Journal.BattleLog
{
    public class DefenseLogSectionController : InboxJournalSectionControllerBase
    {
        public event Action<int> RevengeRequest;
        
        protected override bool IsValidRaid(EventRaidInfoContainer r)
        {
            return r.AttackerId != PlayerIdentityScenario.Instance.Player.Id;
        }

        /// <summary>
        /// Walks the whole pool, including rows that are hidden because the current list is
        /// shorter.
        /// </summary>
        private void DisableRevengeButtons(bool flag)
        {
            foreach (var item in Items)
            {
                DefenseItemController defenseItem = item as DefenseItemController;
                if (defenseItem == null)
                {
                    continue;
                }
                defenseItem.DisableRevengeButton(flag);
            }
        }


        /// <summary>
        /// The base call builds and fills the row pool first, so every pooled row exists by this
        /// point.
        /// </summary>
        public override void Initialize(System.Collections.Generic.IList<SollaRix.Services.Containers.Events.EventItemContainer> eventItemContainers, InboxJournalPanelController inboxJournalPanelController)
        {
            base.Initialize(eventItemContainers, inboxJournalPanelController);

            foreach (var item in Items)
            {
                DefenseItemController defenseItem = item as DefenseItemController;
                if(defenseItem == null)
                {
                    continue;
                }
                // Removing before adding keeps one handler per row. The panel calls Initialize
                // again on every event list update, and the rows are reused.
                defenseItem.RevengeButtonClicked -= OnRevengeButtonClicked;
                defenseItem.RevengeDataLoaded -= OnRevengeDataLoaded;
                defenseItem.RevengeButtonClicked += OnRevengeButtonClicked;
                defenseItem.RevengeDataLoaded += OnRevengeDataLoaded;
            }
        }

        private void OnRevengeDataLoaded()
        {
            DisableRevengeButtons(false);
        }
        
        private void OnRevengeButtonClicked(int raidId)
        {
            RevengeRequest.SafeInvoke(raidId);
            // Every button is turned off, the clicked one included, until a row reports that its
            // data has loaded.
            DisableRevengeButtons(true);
        }

        /// <summary>
        /// Detaches from every pooled row so that the rows no longer call back into this section.
        /// </summary>
        private void OnDestroy()
        {
            foreach (var item in Items)
            {
                DefenseItemController defenseItem = item as DefenseItemController;
                if (defenseItem == null)
                {
                    continue;
                }
                defenseItem.RevengeButtonClicked -= OnRevengeButtonClicked;
                defenseItem.RevengeDataLoaded -= OnRevengeDataLoaded;

            }
        }
    }
}
