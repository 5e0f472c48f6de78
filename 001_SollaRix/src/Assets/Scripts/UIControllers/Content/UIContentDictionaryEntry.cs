namespace Assets.Scripts.UIControllers.Content
{
    using System;

    /// <summary>
    /// The structure is required to a have key-value pairs show up in Unity inspector.
    /// </summary>
    [Serializable]
    public sealed class UIContentDictionaryEntry
    {
        /// <summary>
        /// Lookup key; must be unique and non-null across entries.
        /// </summary>
        public string Key;

        public UIContent Value;
    }
}
