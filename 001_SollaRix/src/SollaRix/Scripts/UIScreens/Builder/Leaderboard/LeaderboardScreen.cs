/*
 * Leaderboard screen with two sources, a common top list and a Facebook friends list, chosen
 * through two tab toggles. A load is started by subscribing OnDataLoaded and then calling
 * LoadDataAsync. OnDataLoaded unsubscribes on its first call, so each subscription handles one
 * result. Results are sorted by position and written into a pool of rows cloned from a template;
 * the pool grows but never shrinks, and extra rows are hidden. A single separator widget marks a
 * jump in positions, and a row's visit click is forwarded as VisitRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.SocialNetworks;
using Assets.Scripts.UIControllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.SocialNetworks;
using SollaRix.Services.Enums.Credentials;
using SollaRix.UIScreens.Builder.Leaderboard.Impl;
using UnityEngine;

namespace SollaRix.Scripts.UIScreens.Builder.Leaderboard
{
	public class LeaderboardScreen : MonoBehaviour
	{
		[SerializeField]
		private UIGrid _grid;

		[SerializeField]
		private UIScrollView _scrollView;

		[SerializeField]
		private LeaderboardItemView _itemTemplate;

		[SerializeField]
		private Color _selectedColor;

		/// <summary>
		/// Read from the template in Awake so rows of other players get the template's colour back
		/// after a row was highlighted.
		/// </summary>
		[NonSerialized]
		private Color _defaultColor;

		[SerializeField]
		private UIWidget _playerPositionSeparator;

		[SerializeField]
		private UIToggle _topPlayersTab;

		[SerializeField]
		private UIToggle _friendsTab;

		[SerializeField]
		private UIConnectToFacebookButton _facebookConnectButton;

		public event Action<int> VisitRequest;

		/// <summary>
		/// Pool of row views, created on the first CreateLeaderboardItemViews call.
		/// </summary>
		private IList<LeaderboardItemView> _leaderboardItems;

		private readonly ILeaderboard _commonLeaderboard = new CommonLeaderboard();
		private readonly ILeaderboard _socialLeaderboard = new SocialNetworkLeaderboard();
		private ILeaderboard _currentLeaderboard;

		private FacebookNetwork _facebookNetwork;

		private void Awake()
		{
			if (_grid == null)
			{
				Debug.LogError("Leaderboard grid isn't assigned.");
				return;
			}

			if (_itemTemplate != null)
			{
				_defaultColor = _itemTemplate.BackgroundColor;
			}
			else
			{
				Debug.LogError("Leaderboard item templte isn't assigned.");
			}

			if (_facebookConnectButton == null)
			{
				Debug.LogError("FacebookConnectButton isn't assigned.");
			}
			else
			{
				_facebookConnectButton.Connected += FacebookConnectButtonOnConnected;
			}

		}

		private void Start()
		{
			_facebookConnectButton.Activate(false);

			_facebookNetwork =
				SocialNetworksManagerComponent.Instance.Manager.GetSocialNetwork(SocialNetworks.Facebook) as
				FacebookNetwork;
			if (_facebookNetwork == null)
			{
				Debug.LogError("Unable to find FacebookNetwork!");
			}
		}

		private void OnEnable()
		{
			// On the first enable only the common source is selected and nothing is loaded here;
			// later enables reload the current source.
			if (_currentLeaderboard == null)
			{
				_currentLeaderboard = _commonLeaderboard;
			}
			else
			{
				if (_currentLeaderboard == _socialLeaderboard)
				{
					// Friends tab without a local Facebook profile: the connect button is shown,
					// every row is hidden and no load is started.
					_facebookConnectButton.Activate(_facebookNetwork.Local == null);
					if (_facebookNetwork.Local == null)
					{
						CreateLeaderboardItemViews(0);
						return;
					}
				}

				_currentLeaderboard.OnDataLoaded += OnDataLoaded;
				_currentLeaderboard.LoadDataAsync();
			}
		}

		private void OnDisable()
		{
			// Drops a pending load so a result arriving while the screen is hidden is not applied.
			_currentLeaderboard.OnDataLoaded -= OnDataLoaded;
		}

		private void OnDestroy()
		{
			if (_leaderboardItems == null)
			{
				return;
			}
			foreach (var view in _leaderboardItems)
			{
				view.Visit -= OnVisit;
			}
		}

		private void FacebookConnectButtonOnConnected()
		{
			_facebookConnectButton.Activate(false);
			// Reloads only if the friends tab is still current when the connection completes.
			if (_currentLeaderboard == _socialLeaderboard)
			{
				_currentLeaderboard.OnDataLoaded += OnDataLoaded;
				_currentLeaderboard.LoadDataAsync();
			}
		}

		public void Initialize()
		{
			if (_playerPositionSeparator != null)
			{
				_playerPositionSeparator.gameObject.SetActive(false);
			}
			else
			{
				Debug.LogError("PlayerPositionSeparator reference missing!", this);
			}
			if (_topPlayersTab == null)
			{
				Debug.LogError("TopPlayersTab reference is missing", this);
			}
			if (_friendsTab == null)
			{
				Debug.LogError("FriendsTab reference is missing", this);
			}
		}

		public void TabChanged(UIToggle toggle)
		{
			// Toggles report being switched off as well as on; only the one switched on changes
			// the source.
			if (!toggle.value)
			{
				return;
			}
			// Detaches from the previous source first so its late result can't fill rows for the
			// new tab.
			_currentLeaderboard.OnDataLoaded -= OnDataLoaded;
			_playerPositionSeparator.gameObject.SetActive(false);
			if (toggle == _topPlayersTab)
			{
				_currentLeaderboard = _commonLeaderboard;
				if (_facebookConnectButton.gameObject.activeSelf)
				{
					_facebookConnectButton.Activate(false);
				}
				if (_leaderboardItems != null)
				{
					foreach (var item in _leaderboardItems)
					{
						// Asks each row's item to drop its icon callback so friend icons no longer
						// land on rows reused for the common list.
						item.StopIconDownloading();
					}
				}
			}
			else if (toggle == _friendsTab)
			{
				_currentLeaderboard = _socialLeaderboard;
				_facebookConnectButton.Activate(_facebookNetwork.Local == null);
				if (_facebookNetwork.Local == null)
				{
					CreateLeaderboardItemViews(0);
					return;
				}
			}

			_currentLeaderboard.OnDataLoaded += OnDataLoaded;
			_currentLeaderboard.LoadDataAsync();
		}

		public void CloseScreen()
		{
			gameObject.SetActive(false);
		}

		private void OnDataLoaded(IEnumerable<ILeaderboardItem> items)
		{
			var playerId = PlayerIdentityScenario.Instance.Player.Id;

			_currentLeaderboard.OnDataLoaded -= OnDataLoaded;
			var orderedItems = items.OrderBy(item => item.Position).ToArray();
			CreateLeaderboardItemViews(orderedItems.Length);

			for (int i = 0; i < orderedItems.Length; i++)
			{
				var item = orderedItems[i];

				var isPlayerItem = item.Id == playerId;
				// The current player's row gets _selectedColor, and every other row gets
				// _defaultColor.
				item.SetData(_leaderboardItems[i], isPlayerItem, isPlayerItem ? _selectedColor : _defaultColor);
				if (i <= 0)
				{
					continue;
				}
				var previousItem = orderedItems[i - 1];
				// Positions 1, 2, 3, 10 put the separator before the row at index 3; with several
				// gaps, the one separator ends up at the last gap.
				if (item.Position - previousItem.Position > 1)
				{
					InsertSeparatorBefore(_leaderboardItems[i]);
				}
			}

			_grid.Reposition();
		}

		private void InsertSeparatorBefore(LeaderboardItemView view)
		{
			if (view == null)
			{
				Debug.LogException(new ArgumentNullException("view"));
				return;
			}

			if (_playerPositionSeparator == null)
			{
				Debug.LogError("PlayerPositionSeparator reference missing!", this);
				return;
			}

			var index = view.transform.GetSiblingIndex();
			// If the separator already sits earlier under the same parent, moving it shifts the
			// row down by one, so the target index drops by one. With the separator at 2 and the
			// row at 5, the separator ends at 4, right before the row.
			if (_playerPositionSeparator.transform.parent == view.transform.parent &&
				_playerPositionSeparator.transform.GetSiblingIndex() < index)
			{
				index--;
			}
			_playerPositionSeparator.gameObject.SetActive(true);
			_playerPositionSeparator.transform.SetParent(view.transform.parent, false);
			_playerPositionSeparator.transform.SetSiblingIndex(index);
		}

		private int _activeViewObjectsAmount;
		private void CreateLeaderboardItemViews(int count)
		{
			if (_leaderboardItems == null)
			{
				_leaderboardItems = new List<LeaderboardItemView>(count);
			}
			// Walks the larger of pool size and count; with 10 pooled rows and a count of 4, rows
			// 0 to 3 are shown and 4 to 9 hidden, while a count of 12 adds two rows.
			var leaderboardItemsLengthToCheck = Mathf.Max(count, _leaderboardItems.Count);
			for (int i = 0; i < leaderboardItemsLengthToCheck; i++)
			{
				if (i >= _leaderboardItems.Count)
				{
					_leaderboardItems.Add(CreateLeaderboardItemView(_itemTemplate, _grid.transform));
				}
				_leaderboardItems[i].gameObject.SetActive(i < count);
			}

			// Layout and scroll are reset only when the number of shown rows changes; the counter
			// starts at 0, so a first call with 0 skips this.
			if (_activeViewObjectsAmount != count)
			{
				_activeViewObjectsAmount = count;
				_grid.Reposition();
				_scrollView.ResetPosition();
			}
		}

		private LeaderboardItemView CreateLeaderboardItemView(LeaderboardItemView template, Transform parentTransform)
		{
			var newItem = GameObject.Instantiate(template) as LeaderboardItemView;
			// Passing false keeps the template's local position, rotation and scale under the
			// grid.
			newItem.transform.SetParent(parentTransform, false);
			// Unsubscribed for every pooled row in OnDestroy.
			newItem.Visit += OnVisit;

			return newItem;
		}

		private void OnVisit(int playerId)
		{
			VisitRequest.SafeInvoke(playerId);
		}
	}
}
