/*
 * Shows a rotate button, a swap button or neither on the information panel for a selected tile.
 * The choice comes from the tile's catalog building type and, for traps, from its trap type. Both
 * buttons feed the same RotateClick event. After each visibility change, and also when the
 * component is enabled, the optional UIGrid is repositioned so the visible buttons are laid out
 * again. Initialize applies the choice for a given tile.
 */
namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
	using System;
	using SollaRix;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Network.Scenarios;
	using SollaRix.Services.Containers.TowerBuildings.Catalog;
	using SollaRix.Services.Containers.Traps;
	using SollaRix.Services.Enums.TowerBuildings;
	using UnityEngine;

	public class RotatableContextUIController : InformationContextUIController
	{
		#region Events
		public event Action RotateClick;
		#endregion
		
		#region Fields
		/// <summary>
		/// Either button may be left unassigned, and every use of them checks for null.
		/// </summary>
		[SerializeField]
		private UIButtonController _rotateButtonController;
		[SerializeField]
		private UIButtonController _swapButtonController;
		[SerializeField]
		private UIGrid _grid;
		#endregion
		
		#region Methods
		/// <summary>
		/// Start stops only when both buttons are missing. A missing grid just logs an error,
		/// because RepositionGrid checks the grid itself.
		/// </summary>
		protected override void Start()
		{
			if (this._rotateButtonController == null && this._swapButtonController == null)
			{
				Debug.LogError("RotationChaningButtonController reference missing", this);
				return;
			}

			if (_grid == null)
			{
				Debug.LogError("Grid reference missing!", this);
			}

			base.Start();

			// Each button that is present gets the same handler, so swap and rotate clicks both
			// raise RotateClick.
			if (this._rotateButtonController != null)
			{
				this._rotateButtonController.Click += this.RotateButtonControllerOnClick;
			}
			if (this._swapButtonController != null)
			{
				this._swapButtonController.Click += this.RotateButtonControllerOnClick;
			}
		}

		protected override void OnDestroy()
		{
			if (this._rotateButtonController != null)
			{
				this._rotateButtonController.Click -= this.RotateButtonControllerOnClick;
			}
			if (this._swapButtonController != null)
			{
				this._swapButtonController.Click -= this.RotateButtonControllerOnClick;
			}

			base.OnDestroy();
		}

		/// <summary>
		/// Hands RepositionGrid to GameLogic.Instance.EndOfFrame instead of calling it directly.
		/// </summary>
		private void OnEnable()
		{
			GameLogic.Instance.EndOfFrame(RepositionGrid);
		}

		/// <summary>
		/// For example, a Forge gets the rotate button, a Ballista trap gets the swap button, and a
		/// Wall or any other unlisted type gets neither. Traps need a second catalog lookup to read
		/// their trap type.
		/// </summary>
		public void Initialize(TileComponent tileComponent)
		{
			TbCatalogItemContainer container = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
			TbTypes type = container.TowerBuildingType;

			switch (type)
			{
				case TbTypes.Trap:
					TrapType trapType = ReferenceDataScenario.Instance.GetTrapsCatalogItem(tileComponent.CatalogId).TrapContainer.TrapType;
					ShowRotationForTrap(trapType);
					break;
				case TbTypes.StraightTile:
				case TbTypes.LTurnTile:
				case TbTypes.TTurnTile:
				case TbTypes.Forge:
				case TbTypes.Tavern:
				case TbTypes.Portal:
					ShowRotateButton();
					break;
				default:
					ShowDefault();
					break;
			}
		}

		/// <summary>
		/// Raises RotateClick whichever button was clicked, and only when there are subscribers.
		/// </summary>
		protected void RotateButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (RotateClick != null)
			{
				RotateClick();
			}
		}

		/// <summary>
		/// Only the five listed trap types show the swap button; every other trap type shows
		/// neither button.
		/// </summary>
		private void ShowRotationForTrap(TrapType trapType)
		{
			switch (trapType)
			{
				case TrapType.Ballista:
				case TrapType.Threadmill:
				case TrapType.Floormines:
				case TrapType.Discthrower:
				case TrapType.Wallmines:
					ShowSwapButton();
					break;
				default:
					ShowDefault();
					break;
			}
		}

		/// <summary>
		/// Each Show method sets both buttons' active state and then relayouts the grid.
		/// </summary>
		private void ShowRotateButton()
		{
			if (this._rotateButtonController != null)
			{
				this._rotateButtonController.gameObject.SetActive(true);
			}

			if (this._swapButtonController != null)
			{
				this._swapButtonController.gameObject.SetActive(false);
			}
			RepositionGrid();
		}

		private void ShowSwapButton()
		{
			if (this._rotateButtonController != null)
			{
				this._rotateButtonController.gameObject.SetActive(false);
			}
			if (this._swapButtonController != null)
			{
				this._swapButtonController.gameObject.SetActive(true);
			}
			RepositionGrid();
		}

		private void ShowDefault()
		{
			if (this._rotateButtonController != null)
			{
				this._rotateButtonController.gameObject.SetActive(false);
			}
			if (this._swapButtonController != null)
			{
				this._swapButtonController.gameObject.SetActive(false);
			}
			RepositionGrid();
		}

		/// <summary>
		/// Does nothing when no grid is assigned.
		/// </summary>
		private void RepositionGrid()
		{
			if (_grid != null)
			{
				_grid.Reposition();
			}
		}
		#endregion
	}
}
