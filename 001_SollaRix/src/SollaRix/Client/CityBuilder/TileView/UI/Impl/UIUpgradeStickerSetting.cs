/*
 * Inspector pair made of the world anchor a sticker follows and the widget template cloned for it.
 * Views fill a null Anchor with the tile's bottom anchor.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI.Impl
{
    [Serializable]
    public sealed class UIUpgradeStickerSetting
    {
        #region Inspector

        [Tooltip("Точка привязки спрайта в мире. Должна быть задана на префабе объекта")]
        public Transform Anchor;

        [Tooltip("Шаблон элемента управления, используемый для объекта")]
        public UIWidget Template;

        #endregion
    }
}
