/*
 * Shows one castle's card on a map: nickname, level, rating, clan, stars, shield, gold and Elexir
 * totals, rating to gain or lose, and raid statistics. Each public property setter stores its
 * value in a private field and writes it into the matching NGUI label or widget, so the view
 * updates on assignment. Awake first binds each searched visual left unset in the inspector by
 * finding a descendant whose name contains a fragment, then assigns initial values through those
 * setters. CastleType chooses which visuals show for each kind of castle, and IsSelected and
 * OnClick link selection to a tween and the map controller.
 */
using UnityEngine;

public class EnemyCastleController : MonoBehaviour
{
  #region Labels names and rating calculation consts
    private const int RatingFactorM1 = 400;

    private const int RatingFactorK1 = 30;

    private const int RatingFactorK2 = 60;

    /// <summary>
    /// Name fragments that Awake passes to SearchVisual; a child whose name contains the fragment
    /// supplies the visual.
    /// </summary>
    private const string LevelLabelName = "Level";

    private const string RatingLabelName = "Rating";

    private const string NicknameLabelName = "Nickname";

    private const string ClanLabelName = "Clan";

    private const string StarsWidgetName = "Stars";

    private const string ShieldIconName = "Shield";

    private const string GoldAvailableLabelName = "Gold";

    private const string ElexirAvailableLabelName = "Elexir";

    private const string AchievedRatingLabelName = "AchievedRating";

    private const string LostRatingLabelName = "LostRating";

    private const string AveragePlayTimeLabelName = "AveragePlayTime";

    private const string TrapsNumberLabelName = "TrapsNumber";

    private const string ChampionsDiedLabelName = "ChampionsDied";
    #endregion
    
    public UILabel LevelLabel;

    public UILabel RatingLabel;

    public UILabel NicknameLabel;

    public UILabel ClanLabel;

    public UIWidget StarsWidget;

    public UISprite ShieldIcon;

    public UILabel GoldAvailableLabel;

    public UILabel ElexirAvailableLabel;

    public UILabel AchievedRatingLabel;

    public UILabel LostRatingLabel;

    public UILabel AveragePlayTimeLabel;

    public UILabel TrapsNumberLabel;

    public UILabel ChampionsDiedLabel;

    public UIWidget CastleSelectedContainer;

    public UISprite CastleLockedIcon;

    public UISprite CastleSelectedIcon;

    public UISprite CastleCurrentIcon;

    /// <summary>
    /// Header setters store the value and write the label only when it exists, so a missing label
    /// is tolerated; the getter returns the stored value.
    /// </summary>
    public int PlayerLevel
    {
        get
        {
            return _playerLevel;
        }
        set
        {
            _playerLevel = value;
            if (LevelLabel != null)
            {
                LevelLabel.text = _playerLevel.ToString();
            }
        }
    }

    public int PlayerRating
    {
        get
        {
            return _playerRating;
        }
        set
        {
            _playerRating = value;
            if (RatingLabel != null)
            {
                RatingLabel.text = _playerRating.ToString();
            }
        }
    }

    public string PlayerNickname
    {
        get
        {
            return _playerNickname;
        }
        set
        {
            _playerNickname = value;
            if (NicknameLabel != null)
            {
                NicknameLabel.text = _playerNickname;
            }
        }
    }

    public string PlayerClan
    {
        get
        {
            return _playerClan;
        }
        set
        {
            _playerClan = value;
            if (ClanLabel != null)
            {
                ClanLabel.text = _playerClan;
            }
        }
    }

    public int StarsAmount
    {
        get
        {
            return _starsAmount;
        }
        set
        {
            // Clamped to 0..3, so 5 becomes 3 and -1 becomes 0; the clamped value is also what
            // AchievedRating multiplies by.
            _starsAmount = value >= 3 ? 3 : value <= 0 ? 0 : value;
            if (StarsWidget == null)
            {
                return;
            }

            // Assumes StarsWidget has at least three children: the first _starsAmount are shown
            // and the rest, up to index 2, are hidden.
            for (int i = 0; i < _starsAmount; i++)
            {
                StarsWidget.transform.GetChild(i).gameObject.SetActive(true);
            }

            for (int i = _starsAmount; i < 3; i++)
            {
                StarsWidget.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The getter is protected, so outside code can set the shield state but not read it.
    /// </summary>
    public bool Shield
    {
        protected get
        {
            return _shield;
        }
        set
        {
            _shield = value;
            if (ShieldIcon != null)
            {
                ShieldIcon.gameObject.SetActive(_shield);
            }
        }
    }

    public int TotalGoldInMines
    {
        protected get
        {
            return _totalGoldInMines;
        }
        set
        {
            _totalGoldInMines = value;
            // The label always shows the sum of mines and storehouses, so setting either part
            // refreshes it with the combined total.
            if (GoldAvailableLabel != null)
            {
                GoldAvailableLabel.text = this.GoldAvailable.ToString();
            }
        }
    }

    public int TotalGoldInStorehouses
    {
        protected get
        {
            return _totalGoldInStorehouse;
        }
        set
        {
            _totalGoldInStorehouse = value;
            if (GoldAvailableLabel != null)
            {
                GoldAvailableLabel.text = this.GoldAvailable.ToString();
            }
        }
    }

    public int GoldAvailable
    {
        get
        {
            return this.TotalGoldInMines + this.TotalGoldInStorehouses;
        }
    }

    public int TotalElexirInMines
    {
        protected get
        {
            return _totalElexirInMines;
        }
        set
        {
            _totalElexirInMines = value;
            if (ElexirAvailableLabel != null)
            {
                ElexirAvailableLabel.text = this.ElexirAvailable.ToString();
            }
        }
    }

    public int TotalElexirInStorehouses
    {
        protected get
        {
            return _totalElexirInStorehouse;
        }
        set
        {
            _totalElexirInStorehouse = value;
            if (ElexirAvailableLabel != null)
            {
                ElexirAvailableLabel.text = this.ElexirAvailable.ToString();
            }
        }
    }

    public int ElexirAvailable
    {
        get
        {
            return this.TotalElexirInMines + this.TotalElexirInStorehouses;
        }
    }

    public int AchievedRating
    {
        get
        {
            return _achievedRating;
        }
        set
        {
            // The assigned value is the enemy rating, not the result; the getter returns the
            // computed gain instead.
            int enemyRating = value;
            int playerRating = _playerRating;
            // Gain is 60 times (1 minus 1/(1 + 10^((player - enemy)/400))), divided by 3 and
            // multiplied by stars. With Awake's values (player 100, enemy 90, 2 stars): 10^0.025 ≈
            // 1.059, giving 1/2.059 ≈ 0.486, then 60 × 0.514 / 3 × 2 ≈ 20.6, which rounds to 21.
            // PlayerRating and StarsAmount must be set first, because both are read here.
            _achievedRating = 
                Mathf.RoundToInt(
                    60 * (1 - (1.0f / (1 + Mathf.Pow(10, (playerRating - enemyRating) / 400.0f)))) / 3 * _starsAmount);
            // Unlike the header setters, there is no null check, so this label must be assigned or
            // found by Awake.
            AchievedRatingLabel.text = _achievedRating.ToString();
        }
    }

    public int LostRating
    {
        get
        {
            return _lostRating;
        }
        set
        {
            int enemyRating = value;
            int playerRating = _playerRating;
            // Loss is -30/(1 + 10^((player - enemy)/400)). With player 100 and enemy 90 this is
            // -30 × 0.486 ≈ -14.6, which rounds to -15. It depends on PlayerRating having been set
            // earlier.
            _lostRating = 
                Mathf.RoundToInt(
                    30 * (-1.0f / (1 + Mathf.Pow(10, (playerRating - enemyRating) / 400.0f))));
            LostRatingLabel.text = _lostRating.ToString();
        }
    }

    public float AveragePlayTime
    {
        protected get
        {
            return _averagePlayTime;
        }
        set
        {
            _averagePlayTime = value;
            // This setter and the next two also write their labels without null checks, so those
            // labels must exist.
            AveragePlayTimeLabel.text = _averagePlayTime.ToString();
        }
    }

    public int TrapsNumber
    {
        protected get
        {
            return _trapsNumber;
        }
        set
        {
            _trapsNumber = value;
            TrapsNumberLabel.text = _trapsNumber.ToString();
        }
    }

    public int ChampionsDied
    {
        protected get
        {
            return _championsDied;
        }
        set
        {
            _championsDied = value;
            ChampionsDiedLabel.text = _championsDied.ToString();
        }
    }

    public CastleTypes CastleType
    {
        protected get
        {
            return _castleType;
        }
        set
        {
            _castleType = value;
            // Each case changes only the visuals it names and leaves the rest as they were. None
            // of the cases checks for null, and CastleLockedIcon, CastleSelectedContainer and
            // CastleCurrentIcon are never searched for in Awake, so they must be set in the
            // inspector before a PvE map type is used.
            switch (_castleType)
            {
                case CastleTypes.Own:
                    StarsWidget.gameObject.SetActive(false);
                    RatingLabel.gameObject.SetActive(true);
                    LevelLabel.gameObject.SetActive(false);
                    ShieldIcon.gameObject.SetActive(false);
                    ClanLabel.gameObject.SetActive(false);
                    break;
                // A PvE castle shows stars only; rating, level, shield and clan are hidden.
                case CastleTypes.PvE:
                    StarsWidget.gameObject.SetActive(true);
                    RatingLabel.gameObject.SetActive(false);
                    LevelLabel.gameObject.SetActive(false);
                    ShieldIcon.gameObject.SetActive(false);
                    ClanLabel.gameObject.SetActive(false);
                    break;
                case CastleTypes.PvP:
                    StarsWidget.gameObject.SetActive(true);
                    RatingLabel.gameObject.SetActive(true);
                    LevelLabel.gameObject.SetActive(true);
                    ShieldIcon.gameObject.SetActive(true);
                    ClanLabel.gameObject.SetActive(true);
                    break;
                // The three map states below show or hide every child of the selection container,
                // plus the current-castle icon; only PvEVisited and PvECurrent hide the locked
                // icon.
                case CastleTypes.PvEVisited:
                    StarsWidget.gameObject.SetActive(true);
                    CastleLockedIcon.gameObject.SetActive(false);
                    for (int i = 0; i < CastleSelectedContainer.transform.childCount; i++)
                    {
                        CastleSelectedContainer.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    CastleCurrentIcon.gameObject.SetActive(false);
                    break;
                case CastleTypes.PvECurrent:
                    StarsWidget.gameObject.SetActive(false);
                    CastleLockedIcon.gameObject.SetActive(false);
                    for (int i = 0; i < CastleSelectedContainer.transform.childCount; i++)
                    {
                        CastleSelectedContainer.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    CastleCurrentIcon.gameObject.SetActive(true);
                    break;
                case CastleTypes.PvEUnvisited:
                    StarsWidget.gameObject.SetActive(false);
                    for (int i = 0; i < CastleSelectedContainer.transform.childCount; i++)
                    {
                        CastleSelectedContainer.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    CastleCurrentIcon.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public bool IsSelected
    {
        protected get
        {
            return _isSelected;
        }
        set
        {
            // Reads the previous value before it is overwritten below. The tween therefore plays
            // on any assignment made while the castle is still unselected and active in the
            // hierarchy, and it needs a UIPlayTween on this object.
            if (!_isSelected && gameObject.activeInHierarchy)
            {
                GetComponent<UIPlayTween>().Play(true);
            }
            _isSelected = value;
            // The container and icon follow the new value, so setting false hides both.
            CastleSelectedContainer.gameObject.SetActive(_isSelected);
            CastleSelectedIcon.gameObject.SetActive(_isSelected);
        }
    }

    #region Castle state and info variables
    /// <summary>
    /// Backing fields written only by the property setters above; the getters return them
    /// unchanged.
    /// </summary>
    private CastleTypes _castleType;

    private int _playerLevel;

    private int _playerRating;

    private string _playerNickname;

    private string _playerClan;

    private int _starsAmount;

    private bool _shield;

    private int _totalGoldInMines = 0;

    private int _totalGoldInStorehouse;

    private int _totalElexirInMines = 0;

    private int _totalElexirInStorehouse;

    private int _achievedRating;

    private int _lostRating;

    private float _averagePlayTime;

    private int _trapsNumber;

    private int _championsDied;

    private bool _isSelected = false;
    #endregion

    /// <summary>
    /// The types of castles.
    /// </summary>
    public enum CastleTypes
    {
        Own,
        PvP,
        PvE,
        PvEVisited,
        PvECurrent,
        PvEUnvisited
    }

    private void Awake()
    {
        // Fields assigned in the inspector are kept; only null ones are looked up by name among
        // the descendants.
        this.SearchVisual(ref AchievedRatingLabel, AchievedRatingLabelName);
        this.SearchVisual(ref AveragePlayTimeLabel, AveragePlayTimeLabelName);
        this.SearchVisual(ref ChampionsDiedLabel, ChampionsDiedLabelName);
        this.SearchVisual(ref ClanLabel, ClanLabelName);
        this.SearchVisual(ref ElexirAvailableLabel, ElexirAvailableLabelName);
        this.SearchVisual(ref GoldAvailableLabel, GoldAvailableLabelName);
        this.SearchVisual(ref LevelLabel, LevelLabelName);
        this.SearchVisual(ref LostRatingLabel, LostRatingLabelName);
        this.SearchVisual(ref NicknameLabel, NicknameLabelName);
        this.SearchVisual(ref RatingLabel, RatingLabelName);
        this.SearchVisual(ref ShieldIcon, ShieldIconName);
        this.SearchVisual(ref StarsWidget, StarsWidgetName);
        this.SearchVisual(ref TrapsNumberLabel, TrapsNumberLabelName);

        // Assigns starting values through the setters so the labels fill at once. PlayerRating and
        // StarsAmount come before AchievedRating and LostRating because those two setters read
        // them.
        PlayerLevel = 10;
        PlayerRating = 100;
        PlayerNickname = "Some Nickname";
        PlayerClan = "Some Clan";
        StarsAmount = 2;
        Shield = true;
        TotalGoldInMines = 0;
        TotalGoldInStorehouses = 5656566;
        TotalElexirInMines = 0;
        TotalElexirInStorehouses = 456900;
        AchievedRating = 90;
        LostRating = 90;
        AveragePlayTime = 50.0f;
        TrapsNumber = 20;
        ChampionsDied = 30;

        //Test castle type
        CastleType = CastleTypes.PvE;
    }

    /// <summary>
    /// Handles NGUI's click message: it marks this object as UICamera's selection and registers
    /// this card as the map controller's current castle.
    /// </summary>
    private void OnClick()
    {
        UICamera.selectedObject = gameObject;
        SollaRix.Client.UI.GameUI.MapController.CurrentSelected = this;
    }

    public void TweenPlayed()
    {
        // Rewrites both resource labels with the combined totals, without null checks.
        this.GoldAvailableLabel.text = GoldAvailable.ToString();
        this.ElexirAvailableLabel.text = ElexirAvailable.ToString();
    }

    /// <summary>
    /// Leaves the visual alone when already set. Otherwise it takes the first matching descendant
    /// and yields null if none matches or the match lacks a T component.
    /// </summary>
    private void SearchVisual<T>(ref T visual, string visualName)
        where T : UIRect
    {
        if (visual != null)
        {
            return;
        }

        GameObject go = FindChildByPartOfName(gameObject, visualName);
        visual = go != null ? go.GetComponent<T>() : null;
    }

    private static GameObject FindChildByPartOfName(GameObject searchSubject, string childName)
    {
        GameObject go = null;
        // Depth-first: each child is tested, then its whole subtree, before the next sibling. The
        // search object itself is never tested.
        for (int i = 0; i < searchSubject.transform.childCount; i++)
        {
            GameObject child = searchSubject.transform.GetChild(i).gameObject;
            // This is a substring match, so "Rating" also matches children named "AchievedRating"
            // or "LostRating". Whichever comes first in search order is bound to RatingLabel.
            if (child.name.Contains(childName))
            {
                go = child;    
            }
            
            if (go != null)
            {
                break;
            }

            // Recursion returns the first match within this child's subtree, or null, in which
            // case the loop moves on to the next sibling.
            go = FindChildByPartOfName(child, childName);

            if (go != null)
            {
                break;
            }
        }

        return go;
    }
}
