/*
 * Displays one raid row: level, nickname, elapsed time and rating change. Each property stores its
 * value and writes it to its label only when that label is assigned. A missing label is logged in
 * Awake, but the value is still kept and can be read back.
 */
using System;
using System.Globalization;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.UIScreens.Inbox.Notification
{
    public sealed class InboxRaidNotificationItemController : MonoBehaviour
    {
        [SerializeField]
        private UILabel _levelLabel;
        [SerializeField]
        private UILabel _nicknameLabel;
        [SerializeField]
        private UILabel _timeLabel;
        [SerializeField]
        private UILabel _ratingDiffLabel;

        private int _playerLevel;
        private string _playerNickname;
        private TimeSpan _elapsedTime;
        private int _ratingDiff;

        public int PlayerLevel
        {
            get { return _playerLevel; }
            set
            {
                _playerLevel = value;
                if (_levelLabel != null)
                    _levelLabel.text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public string PlayerNickname
        {
            get { return _playerNickname; }
            set
            {
                _playerNickname = value;
                if (_nicknameLabel != null)
                    _nicknameLabel.text = value;
            }
        }

        public TimeSpan ElapsedTime
        {
            get { return _elapsedTime; }
            set
            {
                _elapsedTime = value;
                if (_timeLabel != null)
                    _timeLabel.text = value.ToUIString();
            }
        }

        public int RatingDiff
        {
            get { return _ratingDiff; }
            set
            {
                _ratingDiff = value;
                if (_ratingDiffLabel != null)
                    _ratingDiffLabel.text = value.ToString(CultureInfo.InstalledUICulture);
            }
        }

        /// <summary>
        /// Only reports labels that were not assigned. Setters still work without them.
        /// </summary>
        private void Awake()
        {
            if (_levelLabel == null)
                Debug.LogError("LevelLabel reference missing!", this);

            if (_nicknameLabel == null)
                Debug.LogError("NicknameLabel reference missing!", this);

            if (_timeLabel == null)
                Debug.LogError("TimeLabel reference missing!", this);

            if (_ratingDiffLabel == null)
                Debug.LogError("Rating diff label reference missing", this);
        }
    }
}
