/*
 * Extends the information panel with cancel, boost and instant-train buttons and three boost
 * labels. Each button click is relayed as its own parameterless event. The string properties read
 * and write label text, or the instant button's own text. Their getters return an empty string
 * when the reference is missing, and their setters log an error and drop the value. Start checks
 * the three buttons in order and returns on the first missing one, before base.Start and before
 * any handler is attached. OnDestroy removes all three handlers.
 */
namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
	using System;
	using UnityEngine;

	public sealed class TavernTrainUIController : InformationContextUIController
	{
		#region Events
		public event Action CancelTrainClick;
		public event Action BoostClick;
		public event Action InstantTrainClick;
		#endregion
		
		#region Fields
		public UIButtonController CancelTrainButtonController;
		public UIButtonController BoostButtonController;
		public UIButtonController InstantTrainButtonController;
        /// <summary>
        /// Start does not check the labels; only the properties below guard against them being
        /// null.
        /// </summary>
        public UILabel BoostTimeLabel;
        public UILabel BoostPriceLabel;
        public UILabel BoostRemainsLabel;
		#endregion
		
		#region Properties
		/// <summary>
		/// A read with no label returns string.Empty, and a write with no label is lost after
		/// logging.
		/// </summary>
		public string BoostTime
        {
            get
            {
                return this.BoostTimeLabel != null ? this.BoostTimeLabel.text : string.Empty;
            }

            set
            {
                if (this.BoostTimeLabel != null)
                {
                    this.BoostTimeLabel.text = value;
                }
                else
                {
                    Debug.LogError("BoostTimeLabel reference missing", this);
                }
            }
        }  

        public string BoostPrice
        {
            get
            {
                return this.BoostPriceLabel != null ? this.BoostPriceLabel.text : string.Empty;
            }

            set
            {
                if (this.BoostPriceLabel != null)
                {
                    this.BoostPriceLabel.text = value;
                }
                else
                {
                    Debug.LogError("BoostPriceLabel reference missing", this);
                }
            }
        }

        public string BoostRemains
        {
            get
            {
                return this.BoostRemainsLabel != null ? this.BoostRemainsLabel.text : string.Empty;
            }

            set
            {
                if (this.BoostRemainsLabel != null)
                {
                    this.BoostRemainsLabel.text = value;
                }
                else
                {
                    Debug.LogError("BoostRemainsLabel reference missing", this);
                }
            }
        }

        /// <summary>
        /// The instant price has no separate label; it is written as the text of the instant-train
        /// button.
        /// </summary>
        public string InstantPrice
        {
            get
            {
                return this.InstantTrainButtonController != null ? this.InstantTrainButtonController.Text : string.Empty;
            }

            set
            {
                if (this.InstantTrainButtonController != null)
                {
                    this.InstantTrainButtonController.Text = value;
                }
                else
                {
                    Debug.LogError("InstantTrainButtonController reference missing", this);
                }
            }
        }
		#endregion

		#region Methods
		/// <summary>
		/// The buttons are checked as cancel, boost, then instant. Unlike the property setters,
		/// these logs pass no context object.
		/// </summary>
		protected override void Start()
		{
			if (this.CancelTrainButtonController == null)
			{
				Debug.LogError("CancelTrainButtonController reference missing");
				return;
			}

		    if (this.BoostButtonController == null)
		    {
                Debug.LogError("BoostButtonController reference missing");
                return;
		    }

		    if (this.InstantTrainButtonController == null)
		    {
                Debug.LogError("InstantTrainButtonController reference missing");
                return;
		    }

			base.Start();

			// Handlers are attached only after every reference has passed the checks above.
			this.CancelTrainButtonController.Click += this.CancelTrainButtonControllerOnClick;
			this.BoostButtonController.Click += this.BoostButtonControllerOnClick;
			this.InstantTrainButtonController.Click += this.InstantTrainButtonControllerOnClick;
		}

		protected override void OnDestroy()
		{
			this.CancelTrainButtonController.Click -= this.CancelTrainButtonControllerOnClick;
			this.BoostButtonController.Click -= this.BoostButtonControllerOnClick;
			this.InstantTrainButtonController.Click -= this.InstantTrainButtonControllerOnClick;
			base.OnDestroy();
		}

		/// <summary>
		/// Each handler ignores its button argument and raises its event only when it has
		/// subscribers.
		/// </summary>
		private void InstantTrainButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.InstantTrainClick != null)
			{
				this.InstantTrainClick();
			}
		}

		private void BoostButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.BoostClick != null)
			{
				this.BoostClick();
			}
		}

		private void CancelTrainButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.CancelTrainClick != null)
			{
				this.CancelTrainClick();
			}
		}
		#endregion
	}
}
