/*
 * Preview panel for a PvE map. It shows the map's gold and mana, the trained champion portraits
 * and the player's energy, and raises RaidClick when the raid button is pressed. Activate shows
 * the panel and player info and subscribes to the raid button, champion training and player
 * updates. It then refreshes the portraits at once. Deactivate hides the same objects and removes
 * those subscriptions. While the panel is active, player updates go to the energy component, and
 * each trained champion refreshes every portrait slot.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using UnityEngine;

public class PveView : MapPreviewBase
{
    [SerializeField] private UILabel _mapGoldLabel;
    [SerializeField] private UILabel _mapManaLabel;
    [SerializeField] private UIButtonController _raidButtonController;
    /// <summary>
    /// Slots are filled in array order from the prepared champion list, so the order of this array
    /// decides which slot shows which champion.
    /// </summary>
    [SerializeField] private ChampionIconController[] _championIconControllers;
    /// <summary>
    /// Activate and Deactivate use this without a null check, so it must be assigned.
    /// </summary>
    [SerializeField] private GameObject _playerInfoContainer;
    [SerializeField] private EnergyUpdateComponent _energyUpdateComponent;

    private int _mapGold;
    private int _mapMana;

    public event Action<PveView> RaidClick;

    public int MapGold
    {
        get { return _mapGold; }
        set
        {
            _mapGold = value;
            if (_mapGoldLabel != null)
            {
                _mapGoldLabel.text = _mapGold.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    public int MapMana
    {
        get { return _mapMana; }
        set
        {
            _mapMana = value;
            if (_mapManaLabel != null)
            {
                _mapManaLabel.text = _mapMana.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Null entries in the champion array are only logged; UpdateChampionControllers skips them.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        if (_raidButtonController == null)
        {
            Debug.LogError("RaidButtonController reference missing", this);
        }

        if (_championIconControllers != null)
        {
            for (int i = 0; i < _championIconControllers.Length; i++)
            {
                ChampionIconController championIconController = _championIconControllers[i];
                if (championIconController == null)
                {
                    Debug.LogError(string.Format("ChampionIconController at index {0} is null", i));
                }
            }
        }

        if (_energyUpdateComponent == null)
        {
            Debug.LogError("Energy update component is missing");
        }
    }

    public override void Activate()
    {
        base.Activate();

        _playerInfoContainer.SetActive(true);
        // Activate also switches on this view's own GameObject, so it can be called while the view
        // is hidden.
        gameObject.SetActive(true);
        _energyUpdateComponent.Show(true);

        if (_raidButtonController != null)
        {
            _raidButtonController.Click += RaidButtonControllerOnClick;
        }

        TavernsManager.Instance.ChampionTrained += UpdateChampionControllers;

        PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;

        // The refresh runs immediately, because any training that happened while the panel was
        // inactive raised no event here.
        UpdateChampionControllers();
    }

    public override void Deactivate()
    {
        base.Deactivate();

        _playerInfoContainer.SetActive(false);
        gameObject.SetActive(false);
        _energyUpdateComponent.Show(false);

        if (_raidButtonController != null)
        {
            _raidButtonController.Click -= RaidButtonControllerOnClick;
        }

        TavernsManager.Instance.ChampionTrained -= UpdateChampionControllers;

        PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
    }

    private void OnPlayerUpdate(PlayerContainer playerContainer)
    {
        _energyUpdateComponent.OnPlayerUpdate(playerContainer);
    }

    /// <summary>
    /// Slot i gets championTypes[i], or an empty type when the list is shorter. A slot is visible
    /// only when i is below the tavern count. For example, with 4 slots, 2 prepared champions and 3
    /// taverns, slots 0 and 1 show champions, slot 2 shows an empty portrait but stays visible, and
    /// slot 3 is hidden.
    /// </summary>
    private void UpdateChampionControllers()
    {
        string[] championTypes = TavernsManager.Instance.GetPreparedChampionTypes();
        int tavernsCount = TavernsManager.Instance.TavernsCount;
        
        for (int i = 0, count = _championIconControllers.Length; i < count; i++)
        {
            string championType = string.Empty;

            if (i < championTypes.Length)
            {
                championType = championTypes[i];
            }

            ChampionIconController championIconController = _championIconControllers[i];
            if (championIconController != null)
            {
                // The portrait is set for hidden slots as well, so a slot already holds current
                // data when it is later shown.
                championIconController.ShowPortrait(championType);
                bool needToDisplay = (i < tavernsCount);
                championIconController.gameObject.SetActive(needToDisplay);
            }
        }
    }

    private void RaidButtonControllerOnClick(UIButtonController uiButtonController)
    {
        RaidClick.SafeInvoke(this);
    }
}
