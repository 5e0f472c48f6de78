/*
 * Serialized pair of label text and color that styles a raid result.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Inbox
{
    [Serializable]
    public sealed class BattleLogTextFormat
    {
        public string Text;
        public Color Color;
    }
}
