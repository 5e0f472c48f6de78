/*
 * Finds the nearest ShopController on this object or its ancestors once, in Awake, and reports
 * each click to it with this object's transform. Without one, clicks are ignored.
 */
using Assets.Scripts.UIScreens.Builder.Shop;
using UnityEngine;

/// <summary>
///     Слушатель клика на любую кнопку
/// </summary>
internal sealed class UIButtonNotify : MonoBehaviour
{
	private ShopController _shopController;

	private void Awake()
	{
		for (var tr = transform; tr != null && _shopController == null; tr = tr.parent)
		{
			_shopController = tr.GetComponent<ShopController>();
		}
	}

	public void OnClick()
	{
		if (_shopController != null) _shopController.NotifyBackgroungClick(transform);
	}
}
