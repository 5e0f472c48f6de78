/*
 * Shows a popup of raids made on the local player by other players, one row per raid, with the sum
 * of their rating changes. Incoming events pile up in a cache until a player is known. The cache
 * is processed on Initialize, on later ProcessNewItems calls and on every player update. Rows are
 * cloned from a hidden template into a pool that is reused between showings. After the rows are
 * shown, one analytics event is sent per cached Raid entry and the cache is cleared. Either button
 * hides the panel again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.UIControllers;
using SollaRix.Client.Analytics;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Inbox;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Enums.Events;
using UnityEngine;

namespace SollaRix.UIScreens.Inbox.Notification
{
	public sealed class InboxNotificationPanelController : MonoBehaviour
	{
		[SerializeField]
		private InboxRaidNotificationItemController _itemTemplate;
		[SerializeField]
		private UIGrid _grid;
		[SerializeField]
		private UIScrollView _scrollView;
		[SerializeField]
		private UILabel _ratingLabel;
		[SerializeField]
		private UIButtonController _acceptButton;
		[SerializeField]
		private UIWindowBackgroundController _windowBackground;

		/// <summary>
		/// Pool of row instances. It only grows; rows beyond the current raid count are hidden
		/// rather than destroyed.
		/// </summary>
		private readonly IList<InboxRaidNotificationItemController> _items = new List<InboxRaidNotificationItemController>();

		private bool _initialized;
		/// <summary>
		/// Events waiting to be shown. It is kept whole when no defence result qualifies, so those
		/// entries carry over to the next processing.
		/// </summary>
		private List<EventItemContainer> cachedItems = new List<EventItemContainer>();

		private void Awake()
		{
			// The template is hidden so it never shows up as a row itself.
			if (_itemTemplate != null)
				_itemTemplate.gameObject.SetActive(false);
			else
				Debug.LogError("ItemTemplate reference missing!", this);

			if (_grid == null)
				Debug.LogError("Grid reference missing!", this);

			if (_scrollView == null)
				Debug.LogError("ScrollView reference missing!", this);

			if (_ratingLabel == null)
				Debug.LogError("RatingLabel reference missing!", this);

			if (_acceptButton != null)
				_acceptButton.Click += AcceptButtonOnClick;
			else
				Debug.LogError("AcceptButton reference missing!", this);

			if (_windowBackground != null)
				_windowBackground.Click += WindowBackgroundOnClick;
			else
				Debug.LogError("WindowBackground reference missing!", this);
		}

		private void OnDestroy()
		{
			// Runs even if Initialize never subscribed; removing a handler that was never added
			// does nothing.
			PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
			
			if (_acceptButton != null)
				_acceptButton.Click -= AcceptButtonOnClick;

			if (_windowBackground != null)
				_windowBackground.Click -= WindowBackgroundOnClick;
		}

		public void Initialize()
		{
			// The guard stops a second call from re-adding the pending inbox events and
			// subscribing a second handler.
			if (_initialized)
				return;

			ProcessNewItems(InboxMessageManager.Instance.NewEventItemContainers);
			PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;

			_initialized = true;
		}
		
		private void OnPlayerUpdate(Services.Containers.Credentials.PlayerContainer player)
		{
				// The argument is ignored; the current player is read from the scenario instead.
				ProcessCachedItems(PlayerIdentityScenario.Instance.Player);
		}
		public void ProcessNewItems(IList<EventItemContainer> eventItems)
		{
			cachedItems.AddRange(eventItems);

			var player = PlayerIdentityScenario.Instance.Player;
			// With no player yet, the events stay cached until OnPlayerUpdate processes them.
			if (player == null)
			{
				return;
			}
			
			ProcessCachedItems(player);
			
		}
		
		private void ProcessCachedItems(Services.Containers.Credentials.PlayerContainer player){
			
			var newItems = GetPlayerDefenceResults(cachedItems, player.Id);
			if (newItems.Count == 0)
				return;

			// Makes the pool hold at least as many rows as there are raids, then hides all of them
			// so that only this batch is shown.
			CreateItems(_items, newItems.Count, _itemTemplate);

			foreach (var item in _items)
				item.gameObject.SetActive(false);

			gameObject.SetActive(true);

			// Elapsed times are measured against the current UTC time.
			var currentTime = DateTime.Now.ToUniversalTime();

			var diff = 0;
			// Index i pairs each raid with the pool row of the same position.
			for (int i = 0; i < newItems.Count; i++)
			{
				var evItem = newItems[i];
				var evRaidContainer = evItem.Content as EventRaidInfoContainer;
				if (evRaidContainer == null)
					continue;

				// Sums the rating changes, e.g. raids of -12 and +5 give a label of "-7".
				diff += evRaidContainer.DefenderRatingDiff;

				var item = _items[i];
				if (item != null)
				{
					item.gameObject.SetActive(true);
					item.PlayerLevel = 0;
					item.PlayerNickname = evRaidContainer.AttackerNickname;
					item.ElapsedTime = currentTime - evRaidContainer.RaidDateTime;
					item.RatingDiff = evRaidContainer.DefenderRatingDiff;
				}
			}

			if (_ratingLabel != null)
				_ratingLabel.text = diff.ToString(CultureInfo.InvariantCulture);

			// Lays the rows out again after their active states have changed.
			_grid.Reposition();

			// The analytics loop walks the whole cache, not only the shown raids, and sends one
			// event per Raid entry.
			foreach (var i in cachedItems)
			{
				if(i.EventType == EventTypes.Raid)
				{
							Statistics.Instance.SendEvent(StatisticsEvents.Replay_new,
																	   new Dictionary<string, string>()

																	   {

																		   { "Rep_ID", i.Id.ToString() },
																		   { "TH_level",
																	   			player.TowerHouseLevel.ToString () },
																		   { "Player_Level",
																	   			player.CurrentLevel.ToString () }

																	   } );
				}
			}
			// Clearing the cache keeps the next run from showing these raids or sending their
			// events a second time.
			cachedItems.Clear();
						
		}

		private List<EventItemContainer> GetPlayerDefenceResults(IEnumerable<EventItemContainer> eventItems, int playerId)
		{
			var items = new List<EventItemContainer>();

			if (eventItems != null)
			{
				foreach (var eventItem in eventItems)
				{
					if (eventItem == null)
						continue;

					if (eventItem.Content == null)
					{
						Debug.LogWarningFormat("Event id {0} have no content!", eventItem.Id);
						continue;
					}

					var raidEventItem = eventItem.Content as EventRaidInfoContainer;
					// Keeps only raid events whose attacker is someone other than the given
					// player. Null entries are skipped without a log message.
					if (raidEventItem != null && raidEventItem.AttackerId != playerId)
						items.Add(eventItem);
				}
			}

			return items;
		}

		private static void CreateItems(ICollection<InboxRaidNotificationItemController> items, int count, InboxRaidNotificationItemController template)
		{
			if (items == null)
				Debug.LogError("Items is null");

			// For example, with 2 rows pooled and count 5, three clones are made. With 5 or more
			// pooled, nothing is made.
			if (items.Count >= count)
				return;

			if (template == null)
				Debug.LogError("Template is null");

			if (template.gameObject == null)
				Debug.LogError("Template.gameObject is null");

			// The template is made active while cloning so the clones start active. It is hidden
			// again afterwards.
			template.gameObject.SetActive(true);
			for (int i = items.Count; i < count; ++i)
			{
				var item = UnityEngine.Object.Instantiate(template);
				if(item == null)
					Debug.LogError("ItemInstance is null");

				if(item.transform == null)
					Debug.LogError("ItemInstance.transform is null");

				// Clones share the template's parent, so they land in the same grid at the same
				// scale.
				item.transform.parent = template.transform.parent;
				item.transform.localScale = template.transform.localScale;

				items.Add(item);
			}
			template.gameObject.SetActive(false);
		}

		private void WindowBackgroundOnClick(UIWindowBackgroundController uiWindowBackgroundController)
		{
			// Only hides the panel. Pooled rows stay, and the next processing shows the panel
			// again.
			gameObject.SetActive(false);
		}

		private void AcceptButtonOnClick(UIButtonController uiButtonController)
		{
			gameObject.SetActive(false);
		}
	}
}
