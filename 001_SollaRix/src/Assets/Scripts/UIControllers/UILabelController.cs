/*
 * Wraps a label and an optional icon sprite so both can be shown, hidden and updated together.
 * Every member tolerates a missing Label or Sprite, and Awake logs an error when Label is absent.
 */
using System;
using SollaRix.Client.Extensions.AtlasTools;
using UnityEngine;

namespace Assets.Scripts.UIControllers
{
	public sealed class UILabelController : MonoBehaviour
	{
		public UISprite Sprite;
		public UILabel  Label;

		public String Text
		{
			get { return Label != null ? Label.text : null; }
			set { if(Label != null) Label.text = value; }
		}

		public void Show()
		{
			SetActive(true);
		}

		public void Hide()
		{
			SetActive(false);
		}

		public void ShowIcon(String iconData)
		{
			if (Sprite == null)
				return;
			Sprite.gameObject.SetActive(true);
			AtlasHolder.ShowIcon(Sprite, iconData, true);
		}

		public void HideIcon()
		{
			if (Sprite != null)
				Sprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Children are toggled explicitly, so Show also reactivates the Sprite and undoes an
		/// earlier HideIcon.
		/// </summary>
		public void SetActive(Boolean isActive)
		{
			gameObject.SetActive(isActive);

			if (Sprite != null) Sprite.gameObject.SetActive(isActive);
			if (Label  != null) Label .gameObject.SetActive(isActive);
		}

		private void Awake()
		{
			if(Label == null) Debug.LogError("Label reference missing", this);
		}
	}
}
