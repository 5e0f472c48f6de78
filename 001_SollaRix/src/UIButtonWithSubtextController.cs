/*
 * Button with a major and a minor label that relays NGUI click and hover messages as events while
 * the component is enabled. Unlike UIButtonController, it plays no sound, raises no press event,
 * and reports UI activity on hover only when the pointer enters.
 */
using System;
using SollaRix.Client.UI;
using UnityEngine;

public sealed class UIButtonWithSubtextController : MonoBehaviour
{
	public UISprite   Sprite;
	public UILabel    LabelMajor;
	public UILabel    LabelMinor;
	public UIButton   Button;

	public event Action<UIButtonWithSubtextController> Click;
	public event Action<UIButtonWithSubtextController, Boolean> Hover;

	private void Start()
	{
		if (Button == null && Sprite != null) Button = Sprite.GetComponent<UIButton>();
		if (Button == null && LabelMajor != null) Button = LabelMajor.GetComponent<UIButton>();
	}

	public void OnClick()
	{
		if (enabled)
		{
			GameUI.OnUIActivated();
			OnClick(this);
		}
	}

	public void OnHover(Boolean isHover)
	{
		if (enabled)
		{
			if (isHover) GameUI.OnUIActivated();
			
			OnHover(this, isHover);
		}
	}

	public void OnPress(Boolean isPressed)
	{
		if (enabled)
		{
			GameUI.OnUIActivated();	
		}
	}

	/// <summary>
	/// Neither text property checks for null, so the matching label must be assigned.
	/// </summary>
	public string MajorText
	{
		get { return LabelMajor.text; }
		set { LabelMajor.text = value; }
	}

	public string MinorText
	{
		get { return LabelMinor.text; }
		set { LabelMinor.text = value; }
	}

	private void OnClick(UIButtonWithSubtextController controller)
	{
		if(Click != null) Click(controller);
	}

	private void OnHover(UIButtonWithSubtextController controller, Boolean isHover)
	{
		if(Hover != null) Hover(controller, isHover);
	}
}
