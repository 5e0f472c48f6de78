/*
 * Shows one leaderboard row: position, name and rating taken from an ILeaderboardItem, an optional
 * icon and background colour, and a visit button that raises Visit with the item's Id. The row
 * becomes active as soon as an item is assigned.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Scripts.UIScreens.Builder.Leaderboard
{
	public class LeaderboardItemView : MonoBehaviour
	{
		[SerializeField]
		private UILabel _positionLabel;

		/// <summary>
		/// Composite format string that receives the position as {0}; a format of "#{0}" with
		/// position 5 gives "#5".
		/// </summary>
		[SerializeField]
		private string _positionFormat;

		[SerializeField]
		private UILabel _levelLabel;

		[SerializeField]
		private UILabel _usernameLabel;

		[SerializeField]
		private UILabel _ratingLabel;

		[SerializeField]
		private UISprite _backgroundWidget;

		[SerializeField]
		private UIButtonController _buttonVisit;

		[SerializeField]
		private UITexture _icon;

		public event Action<int> Visit;

		private ILeaderboardItem item;

		public virtual ILeaderboardItem LeaderboardItem
		{
			set
			{
				// Clears the previous icon so a reused row shows none until the new item's icon
				// arrives.
				if (_icon != null)
				{
					SetIcon(null);
				}

				item = value;
				_positionLabel.text = string.Format(_positionFormat, item.Position);
				_usernameLabel.text = item.Username;
				_ratingLabel.text = item.Rating.ToUIString();

				gameObject.SetActive(true);
			}
		}

		public void StopIconDownloading()
		{
			// LeaderboardItem must have been set first; the item itself owns the icon request.
			item.StopIconDownloading();
		}

		public void SetIcon(Texture2D icon)
		{
			if (_icon != null)
			{
				_icon.mainTexture = icon;
			}
		}

		public Color BackgroundColor
		{
			get { return _backgroundWidget != null ? _backgroundWidget.color : default(Color); }
			set
			{
				if (_backgroundWidget != null)
				{
					_backgroundWidget.color = value;
				}
			}
		}

		public bool VisitButtonVisible
		{
			get { return _buttonVisit.gameObject.activeInHierarchy; }
			set { _buttonVisit.gameObject.SetActive(value); }
		}

		private void ButtonVisitOnClick(UIButtonController uiButtonController)
		{
			Visit.SafeInvoke(item.Id);
		}

		private void Awake()
		{
			// Paired with the unsubscribe in OnDestroy.
			_buttonVisit.Click += ButtonVisitOnClick;
		}

		private void OnDestroy()
		{
			_buttonVisit.Click -= ButtonVisitOnClick;
		}
	}
}
