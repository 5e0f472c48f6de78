/*
 * Base class for one entry in a shop section. Initialize binds the entry to its ShopController and
 * ShopSection, checks that the labels are assigned, and collects the price, upgrade and expired
 * containers. It then calls the virtual UpdateData and calls it again each time the section raises
 * onRequireUpdate. A click reaches the virtual OnItemClicked only while the entry is active.
 * Subclasses use InitializeSimpleItem to fill counts and prices from a QuantityBin.
 * CreateTileContainer and PlaceToMap spawn a draggable building near the camera center, kept
 * inside the map, and hand it to the EditController.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIControllers.CustomToggleControllers;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client;
using SollaRix.Client.Analytics;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Layouts;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Bins.Quantity;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Client.UIScreens.Builder;
using SollaRix.Services;
using SollaRix.Services.IO;
 
using UnityEngine;

public class ShopItemController : MonoBehaviour
{ 
	public UILabel TitleLabel;
	public UILabel DescriptionLabel;
	public UISprite IconSprite;
	public UILabel PriceLabel;
	public UILabel BuildTimeLabel;
	public UILabel AmountLabel;
	public UILabel UpgradeTownHallLabel;
	public UIWidget InactiveForeground;
	public string Item;
	/// <summary>
	/// Subclasses use this per item, for example as a percentage of capacity in resource bundles.
	/// </summary>
	public int ItemAmount = 1;

	public int BuiltAmountMax = 2;

    public UIWidget PricesContainer;
    public UIWidget ExpiredContainer;
    public UIWidget UpgradeContainer;

    private string _price = "10000";

	private string _upgradeTownHallFormat;

	#region Shop Item Data

	public ShopController ShopController
	{
		get; private set;
	}

	public ShopSection ShopSection
	{
		get; private set;
	}

	public string Title
	{
		get { return TitleLabel.text; }
		set { TitleLabel.text = value; }
	}

	public string Description
	{
		get { return DescriptionLabel.text; }
		set { DescriptionLabel.text = value; }
	}

	public string Icon
	{
		// Returns "atlasName.spriteName". The setter passes the value to AtlasHolder instead of
		// splitting this format.
		get { return string.Format("{0}.{1}", IconSprite.atlas.name ,IconSprite.spriteName); }
		set { AtlasHolder.ShowIcon(IconSprite, value, true); }
	}

	/// <summary>
	/// Keeps the text in _price and also writes it to the label.
	/// </summary>
	public string Price
	{
		get { return _price; }
		set { 
			_price = value;
			PriceLabel.text = _price; 
		}
	}

	public Color PriceColor
	{
		get { return PriceLabel.color; }
		set { PriceLabel.color = value; }
	}

	public string Amount
	{
		get { return AmountLabel.text; }
		set { AmountLabel.text = value; }
	}

	public string BuildTime
	{
		get { return BuildTimeLabel.text; }
		set { BuildTimeLabel.text = value; }
	}

	private bool _isActive;
	/// <summary>
	/// Setting false shows the InactiveForeground overlay, and true hides it. A missing overlay is
	/// ignored.
	/// </summary>
	public bool IsActive {
		get { return _isActive;}
		set { 
			_isActive = value; 
			if (InactiveForeground != null) InactiveForeground.gameObject.SetActive(!_isActive);
		}
	}
	#endregion

	/// <summary>
	/// References are checked and logged but not required. Only a missing shopSection would stop
	/// the subscription at the end.
	/// </summary>
	public virtual void Initialize (ShopController shopController, ShopSection shopSection)
	{
		ShopController = shopController;
		ShopSection = shopSection;
		if(TitleLabel == null) Debug.LogError("TitleLabel reference missing", this);
		if(DescriptionLabel == null) Debug.LogError("Description reference missing", this);
		if(PriceLabel == null) Debug.LogError("PriceLabel reference missing", this);
		if(BuildTimeLabel == null) Debug.LogError("BuildTimeLabel reference missing", this);
		if(AmountLabel == null) Debug.LogError("AmountLabel reference missing", this);
		if(InactiveForeground == null) Debug.LogError("InactiveForeground reference missing", this);

	    // The array is built only when all three containers exist. Its order (prices, upgrade,
	    // expired) matches the indices used by ShowWidget.
	    if (PricesContainer != null && ExpiredContainer != null &&
	        UpgradeContainer != null)
	    {
	        _widgets = new UIWidget[] {PricesContainer, UpgradeContainer, ExpiredContainer};
	    }

		UpdateData();
		shopSection.onRequireUpdate += UpdateData;
	}

	protected virtual void UpdateData()
	{

	}

    public void CloseSection()
    {
        ShopSection.Close();
    }

    /// <summary>
    /// Clicks are ignored while the item is inactive, so subclasses can assume that their
    /// UpdateData checks passed.
    /// </summary>
    private void OnClick()
	{
		if (IsActive)
        {
            MusicManager.PlayButtonTapSound();
            OnItemClicked();
		}
	}

	protected virtual void OnItemClicked()
	{
		Debug.LogWarning("Not overrriden yet");
	}

	#region Deprecated methods

	/// <summary>
	/// On the first call the label's design-time text is cached as a format string, so later calls
	/// format that template again instead of the text already produced.
	/// </summary>
	public void SetTownHallLevel(int level)
	{
	    if (_upgradeTownHallFormat == null)
	    {
	        if (UpgradeTownHallLabel == null)
	        {
	            Debug.LogError("UpgradeTownHallLabel reference missing", this);
	            return;
	        }
	        _upgradeTownHallFormat = UpgradeTownHallLabel.text;
	    }
	    UpgradeTownHallLabel.text = String.Format(_upgradeTownHallFormat, level);
	}

	/// <summary>
	/// Uses the same label and cached template as SetTownHallLevel, so whichever method runs first
	/// sets the format for both.
	/// </summary>
	public void SetShieldCooldown(TimeSpan cooldown)
	{
	    if (_upgradeTownHallFormat == null)
	    {
	        if (UpgradeTownHallLabel == null)
	        {
	            Debug.LogError("UpgradeTownHallLabel reference missing", this);
	            return;
	        }
	        _upgradeTownHallFormat = UpgradeTownHallLabel.text;
	    }
	    UpgradeTownHallLabel.text = String.Format(_upgradeTownHallFormat, cooldown.ToUIString());
	}

	public void ShowPrices()
	{
	    ShowWidget(0);
	}

    public void ShowUpgradeTownHall()
	{
	    ShowWidget(1);
	}

    public void ShowExpired()
    {
        ShowWidget(2);
    }

    #endregion

    private UIWidget[] _widgets;
    /// <summary>
    /// Activates only the container at the given index and hides the others. Without the array, it
    /// only logs which containers are missing.
    /// </summary>
    private void ShowWidget(int index)
    {
        if (_widgets == null)
        {
            if (PricesContainer == null) Debug.LogError("PricesContainer reference missing", this);
            if (UpgradeContainer == null) Debug.LogError("UpgradeContainer reference missing", this);
            if (ExpiredContainer == null) Debug.LogError("ExpiredContainer reference missing", this);
        }
        else
        {
            for (int i = 0, n = _widgets.Length; i < n; i++)
            {
                _widgets[i].gameObject.SetActive(index == i);
            }
        }
    }

	/// <summary>
	/// Read when the component is created, so PlayerModel.Instance must exist by then.
	/// </summary>
	protected readonly IPlayerResources resources = PlayerModel.Instance.Resources;

	/// <summary>
	/// Example: total 3 and free 1 give "2/3", and the item is active. An item not in the bin reads
	/// "0/0" and is inactive. When inactive, a next town hall level of 0 or more shows the upgrade
	/// prompt, and a negative value marks the item as expired.
	/// </summary>
	protected void InitializeSimpleItem(QuantityBin bin)
	{
        int free, total, built;
        if (bin.Contains(Item))
        {
            total = bin.TotalCountOf(Item);
            free = bin.FreeCountOf(Item);
            built = total - free;

        }
        else
        {
            built = total = free = 0;
        }

	    Amount = String.Format("{0}/{1}", built, total);
	    IsActive = free > 0;

	    if (IsActive)
	    {
	        var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(Item);
            ShowPrices();

	        if (catalogItem != null)
	        {
	            // Colors the price red or white by whether the player can currently pay the build
	            // price.
	            var intVector2 = resources.CanDiscard(catalogItem.BuildPriceResourceType, catalogItem.BuildPrice);
	            Price = catalogItem.BuildPrice.ToString(CultureInfo.InvariantCulture);
	            BuildTime = catalogItem.BuildTime.ToUIString();
	            PriceLabel.color = intVector2 ? ShopController.ItemAvailableColor : ShopController.ItemUnavailableColor;
	        }
	        else
	        {
	            Price = "-1";
	            BuildTime = -1 + "s";
	            Debug.LogError("Catalog item not found for " + Item, this);
	        }
	    }
	    else
	    {
	        var nextTownHallLevel = bin.NextTownHallLevel(Item);
	        if (nextTownHallLevel >= 0)
	        {
	            SetTownHallLevel(nextTownHallLevel);
	            ShowUpgradeTownHall();
	        }
	        else
	        {
	            ShowExpired();
	        }
	    }
	}

	/// <summary>
	/// Places the layout at the camera center cell, then moves it so it fits inside the map. The
	/// first GetMinMax result is used as max and the second as min. Example: min.X of -2 moves
	/// offset.X by +2. Then a max.X of 42 on a map of size 40 moves offset.X back by 42-40+1 = 3,
	/// so max.X becomes 39.
	/// </summary>
	protected static TileComponent CreateTileContainer(string type, SyncAssetCollection assetCollection)
	{
		var asset = assetCollection.GetItem(type);

		var offset = CityBuilderController.Instance.CameraCenterCell;

		var layout = SyncAssetCollections.Layouts.GetItem(type);

		var result = layout.GetMinMax(offset);

		var min = result[1];

		if (min.X < 0)
		{
			offset.X += -min.X;
		}

		if (min.Z < 0)
		{
			offset.Z += -min.Z;
		}

		// The bounds are computed again after the first shift, so the max check uses the corrected
		// position.
		result = layout.GetMinMax(offset);

		var max = result[0];

		var mapSize = PlayerMapLoader.Instance.MapContainer.Size;

		if (max.X > mapSize.X)
		{
			offset.X -= max.X - mapSize.X + 1;
		}

		if (max.Z > mapSize.Z)
		{
			offset.Z -= max.Z - mapSize.Z + 1;
		}

		// New structures take the next free id on the player map and always start with rotation 0.
		var structure = new Structure
		{
			Id = CityBuilderController.GetNextId(PlayerIdentityScenario.Instance.PlayerMap),
			Type = type,
			Position = offset,
			Rotation = 0
		};
		var dragableTileComponent = PlayerMapLoader.CreateDragableTileComponent(structure, asset.CityPrefab);
		var stateController = dragableTileComponent.gameObject.GetComponent<TileStateController>();

		// Switches the state controller, when present, into its new-building state.
		if (stateController != null)
		{
			stateController.OnNewBuilding();
		}

		return dragableTileComponent;
	}

	/// <summary>
	/// Clears the selection first, moves the tile under the map transform and turns on edit mode if
	/// needed before registering the tile as new. A tile that conflicts on arrival is picked up so
	/// the player can drag it. The tile is then selected and the camera moves to it.
	/// </summary>
	protected static void PlaceToMap(TileComponent tileComponent)
	{
		ObjectsDragController.Instance.SelectedComponent = null;

		var mapTransform = MapManager.Instance.MapTransform;
		tileComponent.transform.parent = mapTransform;

		var editController = EditController.Instance;

		if (!editController.Active)
		{
			editController.Activate(PlayerMapLoader.Instance.MapContainer);
		}
		editController.New(tileComponent);

		if (editController.HaveConflicts(tileComponent))
		{
			ObjectsDragController.PickUp(tileComponent);
		}

		ObjectsDragController.Instance.SelectedComponent = tileComponent;

		CameraController.Instance.ShiftCameraToTile(tileComponent, false, false);
	}

}
