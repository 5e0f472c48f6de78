/*
 * Base for journal sections that show raid events as pooled rows cloned from a template.
 * Initialize filters the events through the subclass's IsValidRaid, sorts them by raid time with
 * the newest first and trims them to the configured amount. It then grows the row pool if needed,
 * fills and shows one row per entry, and relays each row's replay clicks as ReplayRequest. Rows
 * are never destroyed; extra rows stay hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UIScreens.Inbox;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using UnityEngine;

namespace SollaRix.UIScreens.Inbox.Journal
{
    public abstract class InboxJournalSectionControllerBase : MonoBehaviour
    {
        public event Action<EventRaidInfoContainer> ReplayRequest;

        [SerializeField]
        protected UIScrollView ScrollView;
        [SerializeField]
        protected UIGrid Grid;
        [SerializeField]
        protected GameObject ItemTemplate;
        /// <summary>
        /// Upper bound on the number of rows shown. Zero shows none.
        /// </summary>
        [SerializeField]
        private int _shownElementsAmount;
        [SerializeField]
        private BattleLogTextFormat _wonFormat;
        [SerializeField]
        private BattleLogTextFormat _lostFormat;

        public BattleLogTextFormat WonFormat
        {
            get { return _wonFormat; }
        }

        public BattleLogTextFormat LostFormat
        {
            get { return _lostFormat; }
        }

        private InboxJournalPanelController _inboxJournalPanelController;
        
        /// <summary>
        /// Row pool shared with subclasses. It only grows, and rows past the current count stay
        /// hidden.
        /// </summary>
        protected readonly IList<BattleLogItemController> Items = new List<BattleLogItemController>();
        protected abstract bool IsValidRaid(EventRaidInfoContainer r);

        private void Awake()
        {
            if(ScrollView == null)
            {
                Debug.LogError("ScrollView reference missing", this);
            }

            if(Grid == null)
            {
                Debug.LogError("Grid reference missing", this);
            }

            if(ItemTemplate == null)
            {
                Debug.LogError("ItemTemplate reference missing", this);
            }
            else
            {
                // The template stays hidden so it never appears as a list row itself.
                ItemTemplate.gameObject.SetActive(false);
            }

        }

        private void InitializeItems(int newCount)
        {
            // Hide old
            foreach (var item in Items)
            {
                item.gameObject.SetActive(false);
            }

            if(ItemTemplate == null)
            {
                return;
            }

            // Create new
            var itemsCount = Items.Count;
            // With a pool of 5 and a new count of 3, rows are reused and nothing is created. With
            // a pool of 2 and a count of 5, 3 rows are cloned.
            if (itemsCount >= newCount)
            {
                return;
            }

            // The template is briefly active so each clone is created active. Its components'
            // Awake then runs at creation, before the clone is hidden.
            ItemTemplate.SetActive(true);
            for (var i = 0; i < newCount - itemsCount; i++)
            {
                var newGameObject = Instantiate(ItemTemplate);
                newGameObject.SetActive(false);

                var t = newGameObject.transform;
                // Each clone sits beside the template under the same parent, with the template's
                // position and scale.
                t.transform.parent = ItemTemplate.transform.parent;
                t.transform.position = ItemTemplate.transform.position;
                t.transform.localScale = ItemTemplate.transform.localScale;
                var uiElement = newGameObject.GetComponent<BattleLogItemController>();

                Items.Add(uiElement);
            }
            ItemTemplate.SetActive(false);
        }

        public void Activate()
        {
            // Lays the grid out again after rows were shown or hidden.
            Grid.Reposition();
        }

        private IList<EventItemContainer> TakeRaidInfoContainers(IList<EventItemContainer> eventItemContainers)
        {
            var result = new List<EventItemContainer>();

            for (int j = 0; j < eventItemContainers.Count; j++)
            {
                var itemContainer = eventItemContainers[j];
                var raidInfo = itemContainer != null ? itemContainer.Content as EventRaidInfoContainer : null;
                if(itemContainer != null && raidInfo != null && IsValidRaid(raidInfo))
                {
                    result.Add(itemContainer);
                }
            }

            result.Sort(SortComparison);
            // Keeps only the most recent entries. With 12 matching raids and an amount of 10, the
            // 10 newest remain.
            result = result.Take(_shownElementsAmount).ToList();

            return result;
        }

        private int SortComparison(EventItemContainer itemContainer1, EventItemContainer itemContainer2)
        {
            var raidInfo1 = (EventRaidInfoContainer)itemContainer1.Content;
            var raidInfo2 = (EventRaidInfoContainer)itemContainer2.Content;

            // The direct casts hold because the filter admitted only raid content. The arguments
            // are reversed so that later raid times sort first.
            return raidInfo2.RaidDateTime.CompareTo(raidInfo1.RaidDateTime);
        }

        public virtual void Initialize(IList<EventItemContainer> eventItemContainers, InboxJournalPanelController inboxJournalPanelController)
        {
            eventItemContainers = TakeRaidInfoContainers(eventItemContainers);

            int itemsCount = eventItemContainers.Count;
            InitializeItems(itemsCount);

           
            // The Items.Count bound covers a missing template, where no rows could be created.
            for (int i = 0; i < itemsCount && i < Items.Count; i++)
            {
                var item = Items[i];
                item.Initialize(eventItemContainers[i], this);
                item.gameObject.SetActive(true);

                // Removing before adding keeps one handler per row across repeated Initialize
                // calls on reused rows.
                item.Replay -= OnReplay;
                item.Replay += OnReplay;
            }
        }

        private void OnReplay(EventRaidInfoContainer eventRaidInfoContainer)
        {
            ReplayRequest.SafeInvoke(eventRaidInfoContainer);
        }
    }
}
