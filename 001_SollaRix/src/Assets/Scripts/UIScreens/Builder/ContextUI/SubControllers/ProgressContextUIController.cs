/*
 * Adds cancel and instant-complete buttons to the information context panel and relays each
 * button's click as its own parameterless event. Start checks both references and returns on the
 * first one that is missing, before base.Start and before any subscription. OnDestroy removes the
 * same two handlers and then calls base.OnDestroy.
 */
namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
	using System;
	using UnityEngine;

	public sealed class ProgressContextUIController : InformationContextUIController
	{
		#region Events
		public event Action CancelProgressClick;
		public event Action InstantCompleteProcessClick;
		#endregion
		
		#region Fields
		public UIButtonController CancelProcessButtonController;
		public UIButtonController InstantCompleteProcessButtonController;
		#endregion

		#region Methods
		/// <summary>
		/// The cancel button is checked before the instant-complete button, and a missing one
		/// leaves the base Start logic unrun.
		/// </summary>
		protected override void Start()
		{
			if (this.CancelProcessButtonController == null)
			{
				Debug.LogError("CancelProcessButtonController reference missing", this);
				return;
			}

			if (this.InstantCompleteProcessButtonController == null)
			{
				Debug.LogError("InstantCompleteProcessButtonController reference missing", this);
				return;
			}
			
			base.Start();
			this.CancelProcessButtonController.Click += this.CancelProcessButtonControllerOnClick;
			this.InstantCompleteProcessButtonController.Click += this.InstantCompleteProcessButtonControllerOnClick;
		}

		protected override void OnDestroy()
		{
			this.CancelProcessButtonController.Click -= this.CancelProcessButtonControllerOnClick;
			this.InstantCompleteProcessButtonController.Click -= this.InstantCompleteProcessButtonControllerOnClick;
			base.OnDestroy();
		}
		
		/// <summary>
		/// The button argument is unused, and the event is raised only when someone has subscribed.
		/// </summary>
		private void InstantCompleteProcessButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.InstantCompleteProcessClick != null)
			{
				this.InstantCompleteProcessClick();
			}
		}

		/// <summary>
		/// Note that the event is named CancelProgressClick while the button and handler say
		/// Process.
		/// </summary>
		private void CancelProcessButtonControllerOnClick(UIButtonController uiButtonController)
		{
			if (this.CancelProgressClick != null)
			{
				this.CancelProgressClick();
			}
		}
		#endregion
	}
}
