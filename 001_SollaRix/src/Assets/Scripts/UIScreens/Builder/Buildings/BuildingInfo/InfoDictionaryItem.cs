/*
 * Serializable string key/value pair for lists edited in the Inspector.
 */
using System;

namespace Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo
{
    [Serializable]
    public sealed class InfoDictionaryItem
    {
        public string Key;
        public string Value;
    }
}
