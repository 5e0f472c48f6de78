/*
 * Relays clicks from a boost button and a functional button on the base context panel as two
 * parameterless events. Start needs both references and returns before base.Start and before
 * subscribing if either is null. OnDestroy removes both handlers before calling base.OnDestroy.
 */
namespace SollaRix.Client.UI.ContextUI.SubControllers
{
	using System;
	using global::Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
	using UnityEngine;

	public class UltimateContextUIController : BaseContextUIController
	{
		#region Events
		public event Action BoostClick;
		public event Action FunctionalClick;
		#endregion
		
		#region Fields
		public UIButtonController BoostButtonController;
		public UIButtonController FunctionalButtonController;
		#endregion
		
		#region Methods
		protected override void Start()
		{
			if (this.BoostButtonController == null)
			{
				Debug.LogError("BoostButtonController reference missing");
				return;
			}

		    if (this.FunctionalButtonController == null)
		    {
                Debug.LogError("FunctionalButtonController reference missing");
                return;
		    }

			base.Start();
			// Handlers are attached only after base.Start has run.
			this.BoostButtonController.Click += this.BoostButtonControllerOnClick;
			this.FunctionalButtonController.Click += this.FunctionalButtonControllerOnClick;
		}

		protected override void OnDestroy()
		{
			this.BoostButtonController.Click -= this.BoostButtonControllerOnClick;
			this.FunctionalButtonController.Click -= this.FunctionalButtonControllerOnClick;
			base.OnDestroy();
		}

		/// <summary>
		/// The button argument is ignored, and FunctionalClick is raised only when it has a
		/// subscriber.
		/// </summary>
		private void FunctionalButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.FunctionalClick != null)
			{
				this.FunctionalClick();
			}
		}

		private void BoostButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.BoostClick != null)
			{
				this.BoostClick();
			}
		}
		#endregion
	}
}
