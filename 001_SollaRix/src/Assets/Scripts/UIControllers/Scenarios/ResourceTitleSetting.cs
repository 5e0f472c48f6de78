using System;
using SollaRix.Services.Enums;

namespace Assets.Scripts.UIControllers.Scenarios
{
    /// <summary>
    /// Inspector row naming a resource in purchase messages.
    /// </summary>
    [Serializable]
    public sealed class ResourceTitleSetting
    {
        public ResourceTypes Type;
        public string Title;
    }
}
