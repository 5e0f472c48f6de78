/*
 * Base message box that binds a panel, title and message labels and up to three buttons. Show and
 * Hide toggle only the Panel's object. Accept, Discard and Close each raise their event and then
 * call Hide, and a click on the window background counts as Close. Button and background clicks
 * are wired in Start, and only when Panel, TitleLabel and MessageLabel are all assigned.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIControllers
{
	public class UIMessageBoxController : MonoBehaviour
	{
		public UIPanel                  Panel;

		public UIWindowBackgroundController WindowBackgroundController;

		public UIButtonController       CloseButtonController;
		public UIButtonController       AcceptButtonController;
		public UIButtonController       DiscardButtonController;

		public UILabel                  TitleLabel;
		public UILabel                  MessageLabel;

		public event Action<UIMessageBoxController> Closed;
		public event Action<UIMessageBoxController> Accepted;
		public event Action<UIMessageBoxController> Discarded;

		public String Title
		{
			// A missing label reads as an empty string, and writing to a missing label only logs
			// an error.
			get { return TitleLabel != null ? TitleLabel.text : string.Empty; }
			set
			{
				if(TitleLabel != null)
					TitleLabel.text = value;
				else
					Debug.LogError("TitleLabel reference missing", this);
			}
		}

		public String Message
		{
			get { return MessageLabel != null ? MessageLabel.text : string.Empty; }
			set
			{
				if(MessageLabel != null)
					MessageLabel.text = value;
				else
					Debug.LogError("MessageLabel reference missing", this);
			}
		}

		/// <summary>
		/// Captions pass through to the button controllers; a missing button reads as empty and
		/// ignores writes.
		/// </summary>
		public String AcceptText
		{
			get { return AcceptButtonController != null ? AcceptButtonController.Text : string.Empty; }
			set { if(AcceptButtonController != null) AcceptButtonController.Text = value; }
		}
		public String DiscardText
		{
			get { return DiscardButtonController != null ? DiscardButtonController.Text : string.Empty; }
			set { if(DiscardButtonController != null) DiscardButtonController.Text = value; }
		}

		public virtual void Show()
		{
			if (Panel != null && Panel.gameObject != null)
				Panel.gameObject.SetActive(true);
		}

		public virtual void Hide()
		{
			if (Panel != null && Panel.gameObject != null)
				Panel.gameObject.SetActive(false);
		}

		/// <summary>
		/// The event is raised before Hide, so handlers see the box still shown, and any derived
		/// Hide override runs after them.
		/// </summary>
		public void Accept()
		{
			if (Accepted != null) Accepted(this);
			Hide();
		}

		public void Discard()
		{
			if (Discarded != null) Discarded(this);
			Hide();
		}

		public void Close()
		{
			if (Closed != null) Closed(this);
			Hide();
		}

		/// <summary>
		/// Each button is shown only when its flag is present in the mask, and unassigned buttons
		/// are skipped. Example: Accept | Discard shows those two buttons and hides Close.
		/// </summary>
		public void ShowButtons(UIMessageBoxButtons buttons)
		{
			if (CloseButtonController != null)
				CloseButtonController.gameObject.SetActive((buttons & UIMessageBoxButtons.Close) == UIMessageBoxButtons.Close);
			if (AcceptButtonController != null)
				AcceptButtonController.gameObject.SetActive((buttons & UIMessageBoxButtons.Accept) == UIMessageBoxButtons.Accept);
			if (DiscardButtonController != null)
				DiscardButtonController.gameObject.SetActive((buttons & UIMessageBoxButtons.Discard) == UIMessageBoxButtons.Discard);
		}

		/// <summary>
		/// Any missing Panel, TitleLabel or MessageLabel ends Start early, so no click handlers are
		/// attached and the buttons do nothing.
		/// </summary>
		protected virtual void Start()
		{
			if (Panel == null)
			{
				Debug.LogError("Panel reference missing", this);
				return;
			}

			if (TitleLabel == null)
			{
				Debug.LogError("TitleLabel reference missing", this);
				return;
			}

			if (MessageLabel == null)
			{
				Debug.LogError("MessageLabel reference missing", this);
				return;
			}

			if(CloseButtonController != null) CloseButtonController.Click += CloseButtonControllerOnClick;
			if (AcceptButtonController != null) AcceptButtonController.Click += AcceptButtonControllerOnClick;
			if (DiscardButtonController != null) DiscardButtonController.Click += DiscardButtonControllerOnClick;
			if (WindowBackgroundController != null) WindowBackgroundController.Click += WindowBackgroundControllerOnClick;
		}

		private void WindowBackgroundControllerOnClick(UIWindowBackgroundController uiWindowBackgroundController)
		{
			Close();
		}

		private void DiscardButtonControllerOnClick(UIButtonController uiButtonController)
		{
			Discard();
		}

		private void AcceptButtonControllerOnClick(UIButtonController uiButtonController)
		{
			Accept();
		}

		private void CloseButtonControllerOnClick(UIButtonController uiButtonController)
		{
			Close();
		}
	}
}
