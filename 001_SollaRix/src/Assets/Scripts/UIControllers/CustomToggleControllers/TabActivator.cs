/*
 * Keeps tab toggles in step with a chosen object: Activate turns on only the toggles whose
 * AssociatedObject equals the argument, and turning any toggle on plays a tap sound.
 */
namespace Assets.Scripts.UIControllers.CustomToggleControllers
{
    using SollaRix.Client.UI;

    using UnityEngine;
    using System;

    public class TabActivator : MonoBehaviour
    {
        public TabItem[] TabItems;

        public void Activate(UnityEngine.Object associatedObject)
        {
            foreach (var tabItem in this.TabItems)
            {
                // Uses Unity's object equality, so a null argument turns on only tabs with no
                // object or a destroyed one.
                tabItem.Toggle.value = (tabItem.AssociatedObject == associatedObject);
            }
        }

        public void OnToggleValueChanged(UIToggle toggle)
        {
            if (toggle.value)
            {
                MusicManager.PlayButtonTapSound();
            }
        }
    }

    [Serializable]
    public sealed class TabItem
    {
        public UnityEngine.Object AssociatedObject;

        public UIToggle Toggle;
    }
}
