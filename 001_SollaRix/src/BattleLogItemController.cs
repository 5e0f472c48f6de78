/*
 * Fills one battle log row from a raid event, seen from the local player's side, and relays replay
 * clicks. Initialize reads the raid info and picks opponent data depending on whether the player
 * attacked or defended. It styles the result with the section's won or lost format and lights the
 * champion icons and star toggles. It then keeps the raid info and section for later clicks. The
 * replay button is wired in Awake; a click records an analytics event for defenders and raises
 * Replay with the stored raid info.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.Inbox;
using SollaRix.Client.Analytics;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.UIScreens.Inbox.Journal;
using UnityEngine;

public class BattleLogItemController : MonoBehaviour
{
    [SerializeField]
    private ToggleControl _background;

    [SerializeField]
    private UILabel _levelLabel;
    [SerializeField]
    private UILabel _nicknameLabel;

    [SerializeField]
    private UIGrid _championGrid;
    /// <summary>
    /// Icons are matched to champions by GameObject name, which must equal the catalog entry's
    /// Type.
    /// </summary>
    [SerializeField]
    private GameObject[] _championIcons;

    [SerializeField]
    private UILabel _goldLabel;
    [SerializeField]
    private UILabel _elixirLabel;

    [SerializeField]
    private UILabel _ratingLabel;
    [SerializeField]
    private UILabel _resultLabel;
    [SerializeField]
    private ToggleControl[] _stars;
    [SerializeField]
    private UILabel _ratingDiffLabel;

    [SerializeField]
    private UIButtonController _replayButton;

    /// <summary>
    /// Set only at the end of a successful Initialize. Subclasses read it in their own handlers.
    /// </summary>
    protected EventRaidInfoContainer Info;
    protected InboxJournalSectionControllerBase Controller;
    private EventItemContainer _eventItem;

    public event Action<EventRaidInfoContainer> Replay;

    public virtual void Initialize(EventItemContainer eventItem, InboxJournalSectionControllerBase controller)
    {
        _eventItem = eventItem;

        var info = eventItem.Content as EventRaidInfoContainer;
        // Non-raid content returns before anything is touched, so labels, Info and Controller keep
        // their earlier values.
        if (info == null) return;
        
        var player = PlayerIdentityScenario.Instance.Player;
        // The format follows the attacker's outcome in both perspectives: any attacker star
        // selects WonFormat.
        var format = info.AttackerStars > 0 ? controller.WonFormat : controller.LostFormat;

        // As attacker, the row shows the defender and the player's own rating change. The
        // background is checked when at least one star was won.
        if (player.Id == info.AttackerId)
        {
            _background.Checked = info.AttackerStars > 0;
            _levelLabel.text = info.DefenderLevel.ToString(CultureInfo.InvariantCulture);
            _nicknameLabel.text = info.DefenderNickname;
            _ratingLabel.text = info.DefenderRating.ToString(CultureInfo.InvariantCulture);
            _ratingDiffLabel.text = info.AttackerRatingDiff.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // As defender, the row shows the attacker. The background is checked when the attacker
            // got no stars; for example, 0 stars means the defense held.
            _background.Checked = info.AttackerStars <= 0;
            _levelLabel.text = info.AttackerLevel.ToString(CultureInfo.InvariantCulture);
            _nicknameLabel.text = info.AttackerNickname;
            _ratingLabel.text = info.AttackerRating.ToString(CultureInfo.InvariantCulture);
            _ratingDiffLabel.text = info.DefenderRatingDiff.ToString(CultureInfo.InvariantCulture);
        }

        _resultLabel.text = format.Text;
        _resultLabel.color = format.Color;
        

        _goldLabel.text = info.MinedGold.ToString(CultureInfo.InvariantCulture);
        _elixirLabel.text = info.MinedMana.ToString(CultureInfo.InvariantCulture);

        // All icons are hidden first so a reused row shows no champions from its previous raid. A
        // champion whose type has no matching icon shows nothing.
        Array.ForEach(_championIcons, x => x.SetActive(false));
        if(info.UsedChampions != null)
        {
            foreach (var championTypeId in info.UsedChampions)
            {
                ChampionsCatalogEntryContainer entry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championTypeId);
                foreach (var championIcon in _championIcons)
                {
                    if (championIcon.name == entry.Type)
                    {
                        championIcon.SetActive(true);
                    }
                }
            }
        }

        // Checks the first AttackerStars toggles. With 2 stars and 3 toggles, the result is
        // checked, checked, unchecked.
        for (int j = 0; j < _stars.Length; j++)
        {
            _stars[j].Checked = j < info.AttackerStars;
        }

        Info = info;
        Controller = controller;
    }

    private void OnReplayButtonClick(UIButtonController obj)
    {
        var id = PlayerIdentityScenario.Instance.Player.Id;
        // Only replays viewed by the raid's defender are reported, along with the replay id and
        // the player's tower house and current levels.
        if(Info.AttackerId != id && Info.DefenderId == id)
        {
            var paramsDict = new System.Collections.Generic.Dictionary<string, string>() {
                {  "Rep_ID", this._eventItem.Id.ToString()  },
                {  "TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
                {  "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()},
            };

            Statistics.Instance.SendEvent(StatisticsEvents.Replay_checked, paramsDict);
        }
        Replay.SafeInvoke(Info);
    }
    protected virtual void Awake()
    {
        if (_replayButton == null)
        {
            Debug.LogError("Replay button isn't assigned", this);
        }
        else
        {
            _replayButton.Click += OnReplayButtonClick;
        }
    }

    protected virtual void OnDestroy()
    {
        _replayButton.Click -= OnReplayButtonClick;
    }
}
