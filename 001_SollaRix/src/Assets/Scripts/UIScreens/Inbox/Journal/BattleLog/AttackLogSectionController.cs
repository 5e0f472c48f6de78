/*
 * Journal section that lists only the raids the local player launched. It keeps the entries whose
 * attacker id matches the player's id.
 */
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.UIScreens.Inbox.Journal;

namespace Assets.Scripts.UIScreens.Inbox.Journal.BattleLog
{
    public class AttackLogSectionController : InboxJournalSectionControllerBase
    {
        protected override bool IsValidRaid(EventRaidInfoContainer r)
        {
            return r.AttackerId == PlayerIdentityScenario.Instance.Player.Id;
        }
    }
}
