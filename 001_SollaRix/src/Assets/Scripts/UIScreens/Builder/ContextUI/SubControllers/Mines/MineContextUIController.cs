/*
 * Shows one "collect all" button at a time for a mine's context panel, chosen by resource type,
 * and turns a click on either button into one parameterless CollectAllClick event. The gold and
 * elixir buttons are inspector references. Start checks both references before it calls base.Start
 * and subscribes, and OnDestroy removes the same handler. ShowCollectAllButton first hides both
 * buttons through HideCollectAllButtons and then activates the matching one. CollectAllEnabled
 * turns both buttons on or off together, whichever one is visible.
 */
namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers.Mines
{
	using System;
	using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
    using SollaRix.Services.Enums;
    using UnityEngine;

    public class MineContextUIController : BaseContextUIController
	{
		#region Events
		/// <summary>
		/// Both buttons raise this with no arguments, so a subscriber cannot tell which resource's
		/// button was clicked.
		/// </summary>
		public event Action CollectAllClick;
		#endregion
		
		#region Fields
		public UIButtonController CollectAllButtonControllerGold;
        public UIButtonController CollectAllButtonControllerElixir;
        /// <summary>
        /// Backing value for CollectAllEnabled; it is stored even when one or both button
        /// references are missing.
        /// </summary>
        private bool _collectAllEnabled;
		#endregion
		
		#region Properties
		/// <summary>
		/// The setter pushes the same value to both buttons, and logs an error for each one that is
		/// null without stopping.
		/// </summary>
		public bool CollectAllEnabled
		{
			get
			{
				return this._collectAllEnabled;
			}
			set
			{
				this._collectAllEnabled = value;
				if (this.CollectAllButtonControllerElixir != null)
				{
					this.CollectAllButtonControllerElixir.Enabled = value;
				}
				else
				{
					Debug.LogError("CollectAllButtonControllerElixir reference missing", this);
				}

                if (this.CollectAllButtonControllerGold != null)
                {
                    this.CollectAllButtonControllerGold.Enabled = value;
                }
                else
                {
                    Debug.LogError("CollectAllButtonControllerGold reference missing", this);
                }
			}
		}
		#endregion
		
		#region Methods

		/// <summary>
		/// For example, Gold shows the gold button and Mana shows the elixir button. Any other
		/// value leaves both buttons hidden and logs that it is not implemented.
		/// </summary>
		public void ShowCollectAllButton(ResourceTypes resourceTypes)
		{
            // Hiding both first means at most one button is active after the call.
            this.HideCollectAllButtons();
            UIButtonController targetButton = null;
		    switch (resourceTypes)
		    {
		        case ResourceTypes.Gold:
		            targetButton = this.CollectAllButtonControllerGold;
		            break;
                case ResourceTypes.Mana:
                    targetButton = this.CollectAllButtonControllerElixir;
		            break;
		    }

            if (targetButton != null)
            {
                targetButton.gameObject.SetActive(true);
                // Anchors are updated only after the button is made active.
                targetButton.Sprite.UpdateAnchors();
            }
            else
            {
                Debug.LogError(string.Format("Collect all button for ResourceTypes.{0} is not implemented", resourceTypes), this);
            }
		}

        public void HideCollectAllButtons()
        {
            if (this.CollectAllButtonControllerGold != null)
            {
                this.CollectAllButtonControllerGold.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("CollectAllButtonControllerGold reference missing", this);
            }

            if (this.CollectAllButtonControllerElixir != null)
            {
                this.CollectAllButtonControllerElixir.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("CollectAllButtonControllerElixir reference missing", this);
            }

        }

		/// <summary>
		/// If either reference is null, this returns before base.Start and before any handler is
		/// attached.
		/// </summary>
		protected override void Start()
		{
		    if (this.CollectAllButtonControllerGold == null)
		    {
                Debug.LogError("CollectAllButtonControllerGold reference missing", this);
                return;
		    }

            if (this.CollectAllButtonControllerElixir == null)
            {
                Debug.LogError("CollectAllButtonControllerElixir reference missing", this);
                return;
            }

			base.Start();

            // Both buttons share one handler, which is why CollectAllClick carries no resource
            // information.
            this.CollectAllButtonControllerElixir.Click += this.CollectAllButtonControllerOnClick;
            this.CollectAllButtonControllerElixir.Sprite.UpdateAnchors();
            this.CollectAllButtonControllerGold.Click += this.CollectAllButtonControllerOnClick;
            this.CollectAllButtonControllerGold.Sprite.UpdateAnchors();
        }

		protected override void OnDestroy()
		{
		    this.CollectAllButtonControllerElixir.Click -= this.CollectAllButtonControllerOnClick;
		    this.CollectAllButtonControllerGold.Click -= this.CollectAllButtonControllerOnClick;

			base.OnDestroy();
		}

		/// <summary>
		/// The button argument is ignored, and the event is raised only when it has subscribers.
		/// </summary>
		private void CollectAllButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.CollectAllClick != null)
			{
				this.CollectAllClick();
			}
		}
		#endregion
	}
}
