/*
 * Shows the build price of the next level of the tile that ObjectsDragController has selected,
 * together with an icon for the price's resource. On enable it subscribes to the selection-change
 * event and applies the current selection at once; on disable it unsubscribes. A change looks up
 * the tile's catalog item and then the item named by its NextLevelId. When both exist, it picks
 * the matching ResourceIconSetting and shows the price; otherwise it hides the label and icon.
 */
namespace SollaRix.UIScreens.Builder.ContextUI.UpgradePrice
{
	using System.Linq;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.CityBuilder.Controllers;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.Extensions.AtlasTools;
	using SollaRix.Client.Network.Scenarios;
	using SollaRix.Services.Containers.TowerBuildings.Catalog;
	using SollaRix.Services.Enums;
	using UnityEngine;

	public sealed class DisplayUpgradePriceOfSelectedObjectComponent : MonoBehaviour
	{
		#region Fields
		[SerializeField]
		private UILabel _label;

		[SerializeField]
		private UISprite _sprite;

		/// <summary>
		/// Has default entries for Gold and Mana. A price in any other resource finds no entry, so
		/// the price text shows without an icon.
		/// </summary>
		[SerializeField]
		private ResourceIconSetting[] _resourceIconSettings = new[]
		{
			new ResourceIconSetting()
			{
				ResourceIconPath = "TRAPS_UI.ico_coin",
				ResourceType = ResourceTypes.Gold,
				PixelPerfect = false,
			},
			new ResourceIconSetting()
			{
				ResourceIconPath = "TRAPS_UI.ico_bottle",
				ResourceType = ResourceTypes.Mana,
				PixelPerfect = false
			},
		};

		private ObjectsDragController _drag;
		private ReferenceDataScenario _reference;
		private ResourceIconSetting _currentResourceSettings;
		#endregion

		#region Methods
		#region Awake methods.
		/// <summary>
		/// If no label is assigned, it falls back to a UILabel on the same GameObject. The
		/// singletons are cached here for OnEnable and OnDisable to use.
		/// </summary>
		private void Awake()
		{
			if (this._label == null)
			{
				this._label = this.GetComponent<UILabel>();
				if (this._label == null)
				{
					Debug.LogError("Label reference missing!", this);
				}
			}

			this._drag = ObjectsDragController.Instance;
			this._reference = ReferenceDataScenario.Instance;
		}
		#endregion

		#region Components methods.
		private void OnEnable()
		{
			// With no label, nothing is subscribed. The unsubscribe in OnDisable is still
			// harmless, because removing a handler that was never added does nothing.
			if (this._label == null)
			{
				return;
			}

			this._drag.SelectedContainerChanged += OnSelectedContainerChanged;
			OnSelectedContainerChanged(this._drag, this._drag.SelectedComponent);
		}

		private void OnDisable()
		{
			this._drag.SelectedContainerChanged -= OnSelectedContainerChanged;
		}
		#endregion

		private void OnSelectedContainerChanged(ObjectsDragController dragController, TileComponent tileComponent)
		{
			if (tileComponent != null)
			{
				TbCatalogItemContainer currentLevelDesign = this._reference.GetCatalogItem(tileComponent.CatalogId);
				if (currentLevelDesign != null)
				{
					TbCatalogItemContainer nextLevelDesign = this._reference.GetCatalogItem(currentLevelDesign.NextLevelId);
					if (nextLevelDesign != null)
					{
						// FirstOrDefault takes the first matching setting, or null when none
						// matches.
						this._currentResourceSettings = this._resourceIconSettings.FirstOrDefault(s => s.ResourceType == nextLevelDesign.BuildPriceResourceType);
						this.ShowPrice(nextLevelDesign.BuildPrice.ToUIString());
						return;
					}
				}
			}

			// This is reached for a null tile, an unknown catalog item, or an item with no
			// next-level item, for example at maximum level.
			this.HidePrice();
		}

		private void ShowPrice(string text)
		{
			if (this._label == null)
			{
				return;
			}

			this._label.text = text;
			this._label.gameObject.SetActive(true);

			// Unity's bool conversion is false for an unassigned or destroyed sprite, so the icon
			// step is skipped.
			if (this._sprite)
			{
				if (this._currentResourceSettings != null && !string.IsNullOrEmpty(this._currentResourceSettings.ResourceIconPath))
				{
					string resourceIconPath = this._currentResourceSettings.ResourceIconPath;
					bool pixelPerfect = this._currentResourceSettings.PixelPerfect;
					global::SollaRix.Client.Extensions.AtlasTools.AtlasHolder.ShowIcon(this._sprite, resourceIconPath, pixelPerfect);
					this._sprite.gameObject.SetActive(true);
				}
				else
				{
					this._sprite.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Hides both the label and the icon, without clearing the label's text.
		/// </summary>
		private void HidePrice()
		{
			if (this._label != null)
			{
				this._label.gameObject.SetActive(false);	
			}

			if (this._sprite != null)
			{
				this._sprite.gameObject.SetActive(false);	
			}
		}
		#endregion
	}

	/// <summary>
	/// Links a resource type to an atlas icon path and the pixel-perfect flag that is passed to
	/// AtlasHolder.ShowIcon.
	/// </summary>
	public class ResourceIconSetting
	{
		public ResourceTypes ResourceType;
		public string ResourceIconPath;
		public bool PixelPerfect;
	}
}
