namespace Assets.Scripts.UIControllers.Content
{
    using System;

    /// <summary>
    /// Represents the UI content class.
    /// </summary>
    [Serializable]
    public sealed class UIContent
    {
        public string Text;
    }
}
