/*
 * Relays NGUI click, press and hover messages as C# events, passing the controller itself. Each
 * message first marks UI activity through GameUI, and a click also plays the tap sound. Messages
 * are ignored while this component is disabled, which is separate from the Enabled property on the
 * UIButton.
 */
using System;
using SollaRix.Client.UI;

/// <summary>
/// Интерфейсный элемент, имитирующий поведение кнопки
/// </summary>
public sealed class UIButtonController : UnityEngine.MonoBehaviour
{
	public UISprite Sprite;
	public UILabel  Label;
	public UIButton Button;

	public bool Enabled
	{
		get { return Button && Button.isEnabled; }
		set { if (Button) Button.isEnabled = value; }
	}

	/// <summary>
	/// Unlike Enabled and Color, Text has no null check, so Label must be assigned.
	/// </summary>
	public string Text
	{
		get { return Label.text; }
		set { Label.text = value; }
	}

	public UnityEngine.Color Color
	{
		get { return Sprite ? Sprite.color : UnityEngine.Color.clear; }
		set { if (Sprite) Sprite.color = value; }
	}

	public event Action<UIButtonController> Click;
	public event Action<UIButtonController, Boolean> Hover;
	public event Action<UIButtonController, Boolean> Pressed;

	public void SetActive(Boolean isActive)
	{
		gameObject.SetActive(isActive);
	}

	/// <summary>
	/// An unassigned Button is looked up on the Sprite first, then on the Label.
	/// </summary>
	private void Start()
	{
		if (Button == null && Sprite != null) Button = Sprite.GetComponent<UIButton>();
		if (Button == null && Label != null) Button = Label.GetComponent<UIButton>();
	}

	public void OnClick()
	{
		if (enabled)
		{
			MusicManager.PlayButtonTapSound();
			GameUI.OnUIActivated();
			OnClick(this);
		}
	}

	public void OnPress(Boolean isPressed)
	{
		if (enabled)
		{
			GameUI.OnUIActivated();
			OnPressed(this, isPressed);
		}
	}

	public void OnHover(Boolean isHover)
	{
		if (enabled)
		{
			GameUI.OnUIActivated();
			OnHover(this, isHover);
		}
	}

	private void OnClick(UIButtonController controller)
	{
		if (Click != null) Click(controller);
	}

	private void OnHover(UIButtonController controller, Boolean isHover)
	{
		if (Hover != null) Hover(controller, isHover);
	}

	private void OnPressed(UIButtonController arg1, Boolean arg2)
	{
		if (Pressed != null) Pressed(arg1, arg2);
	}
}
