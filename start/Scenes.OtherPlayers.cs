// The host (not the engine): the main level's objects of the jobs with other players (J13 PvP, J14 revenge, J15
// replay, J17 visit, J18 leaderboards, J20 inbox) as the scene holds them; the engine stand-in fills the rest of
// their serialized references with placeholders.
using System.Reflection;
using Assets.Scripts.UIScreens.Inbox;
using Assets.Scripts.UIScreens.Inbox.Journal.BattleLog;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client.UI;
using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
using SollaRix.Services.Enums;
using SollaRix.UIScreens.Inbox.Journal;
using SollaRix.UIScreens.Inbox.Notification;
using SollaRix.UIScreens.Replay;
using SollaRix.UIScreens.Replay.Controls;
using SollaRix.UIScreens.ReplayEnd;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>The rows a battle log section shows at most (the newest raids).</summary>
        private const int BattleLogRows = 20;

        static partial void BuildOtherPlayersObjects(GameObject uiRoot)
        {
            // The map previews, one view each (a view is a kind of the one before it, so GameUI names its own): the
            // next PvP opponent is paid in gold.
            var gameUI = uiRoot.GetComponent<GameUI>();
            SetField(gameUI, "_pveView", Child(uiRoot, "_pveView").AddComponent<PveView>());
            SetField(gameUI, "_revengeView", Child(uiRoot, "_revengeView").AddComponent<RevengeView>());
            var pvpView = Child(uiRoot, "_pvpView").AddComponent<PvpView>();
            SetField(pvpView, "_priceResourceType", ResourceTypes.Gold);
            SetField(gameUI, "_pvpView", pvpView);
            SetField(gameUI, "_visitView", Child(uiRoot, "_visitView").AddComponent<VisitView>());

            // The castle screen's inbox and leaderboard buttons show their screens.
            GameObject castle = uiRoot.transform.FindChild("PlayerCastle").gameObject;
            GameObject inboxJournal = uiRoot.transform.FindChild("InboxJournal").gameObject;
            Child(castle, "InboxButton").AddComponent<UIButtonActivate>().target = inboxJournal;

            // The inbox: its defence and attack logs, each a tab and a list of rows.
            var journal = inboxJournal.GetComponent<InboxJournalPanelController>();
            journal.sections = new[]
            {
                BuildBattleLog<DefenseLogSectionController, DefenseItemController>(inboxJournal, "DefenseLog", "Defeat", "Victory"),
                BuildBattleLog<AttackLogSectionController, BattleLogItemController>(inboxJournal, "AttackLog", "Victory", "Defeat")
            };

            // The window of the raids on the player's city since the last visit (it shows itself): its rows are copies
            // of the inactive row in its grid.
            GameObject notification = Child(uiRoot, "_inboxNotificationWindow");
            notification.SetActive(false);
            var notificationWindow = notification.AddComponent<InboxNotificationPanelController>();
            var notificationGrid = Child(notification, "_grid").AddComponent<UIGrid>();
            SetField(notificationWindow, "_grid", notificationGrid);
            SetField(notificationWindow, "_itemTemplate", Hidden<InboxRaidNotificationItemController>(notificationGrid.gameObject, "_itemTemplate"));
            SetField(gameUI, "_inboxNotificationWindow", notificationWindow);

            // The leaderboard: its tabs (one group: one is on) tell the screen when they change; the top players' tab is
            // on from the start.
            GameObject leaderboard = Child(uiRoot, "Leaderboard");
            leaderboard.SetActive(false);
            Child(castle, "LeaderboardButton").AddComponent<UIButtonActivate>().target = leaderboard;
            var screen = leaderboard.AddComponent<LeaderboardScreen>();
            SetField(screen, "_grid", Child(leaderboard, "Grid").AddComponent<UIGrid>());
            GameObject row = Child(leaderboard, "LeaderboardItem");
            row.SetActive(false);
            var item = row.AddComponent<LeaderboardItemView>();
            SetField(item, "_positionFormat", "{0}.");
            SetField(screen, "_itemTemplate", item);
            foreach (string name in new[] { "_topPlayersTab", "_friendsTab" })
            {
                var tab = Child(leaderboard, name).AddComponent<UIToggle>();
                tab.onChange.Add(new EventDelegate(() => screen.TabChanged(tab)));
                tab.group = 1;
                tab.startsActive = name == "_topPlayersTab";
                SetField(screen, name, tab);
            }
            SetField(screen, "_selectedColor", Color.yellow);

            // The replay's and its end screen's champion slots: one a champion a raid can take.
            var replay = Child(uiRoot, "ReplayScreen").AddComponent<ReplayScreenController>();
            replay.Controls = new ReplayScreenControls { Champions = BuildReplayChampions(replay.gameObject) };
            var replayEnd = Child(uiRoot, "ReplayEndScreen").AddComponent<ReplayEndScreenController>();
            SetField(replayEnd, "_controls", new ReplayEndScreenControls { Champions = BuildReplayChampions(replayEnd.gameObject) });
        }

        /// <summary>
        /// A log's tab, its views (the tab shown as not chosen until the panel chooses it) and its section: the rows are
        /// copies of the section's inactive row (a TSection row), the result texts say the raid from this log's side
        /// (won is the attacker's).
        /// </summary>
        private static InboxJournalPanelController.Section BuildBattleLog<TSection, TRow>(GameObject journal, string name, string won, string lost)
            where TSection : InboxJournalSectionControllerBase where TRow : BattleLogItemController
        {
            GameObject go = Child(journal, name);
            go.SetActive(false);
            var section = go.AddComponent<TSection>();
            SetSectionField(section, "Grid", Child(go, "Grid").AddComponent<UIGrid>());
            GameObject row = Child(go, "Row");
            row.AddComponent<TRow>();
            SetSectionField(section, "ItemTemplate", row);
            SetSectionField(section, "_shownElementsAmount", BattleLogRows);
            SetSectionField(section, "_wonFormat", new BattleLogTextFormat { Text = won, Color = Color.green });
            SetSectionField(section, "_lostFormat", new BattleLogTextFormat { Text = lost, Color = Color.red });
            GameObject activeView = Child(journal, name + "TabActive");
            activeView.SetActive(false);
            return new InboxJournalPanelController.Section
            {
                tab = Child(journal, name + "Tab").AddComponent<UIButtonController>(),
                activeView = activeView,
                inactiveView = Child(journal, name + "TabInactive"),
                section = section
            };
        }

        /// <summary>Sets a serialized field the section's base class declares.</summary>
        private static void SetSectionField(InboxJournalSectionControllerBase section, string name, object value)
        {
            typeof(InboxJournalSectionControllerBase).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(section, value);
        }

        private static ChampionsControls BuildReplayChampions(GameObject screen)
        {
            var items = new ChampionItemControls[ChampionButtons];
            for (int i = 0; i < items.Length; i++) items[i] = Child(screen, "Champion" + (i + 1)).AddComponent<ChampionItemControls>();
            return new ChampionsControls { Items = items };
        }
    }
}
