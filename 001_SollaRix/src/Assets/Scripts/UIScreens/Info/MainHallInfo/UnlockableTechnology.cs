using Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Info.MainHallInfo
{
    /// <summary>
    /// One cell in the main hall's technology list. It shows "New" when the technology has no
    /// earlier counterpart and shows the gain in Amount when it grows. It hides itself when the
    /// gain is not positive; for example, an old amount of 2 and a new amount of 5 show "3". The
    /// icon comes from the catalog item of the new technology.
    /// </summary>
    public class UnlockableTechnology : MonoBehaviour
    {
        [SerializeField]
        private UISprite _image;
        [SerializeField]
        private UILabel _value;
        [SerializeField]
        private UISprite _background;

        public void ShowTechnology(Technology newTechnology, Technology oldTechnology)
        {
            if (oldTechnology == null)
            {
                _value.text = "New";
            }
            else
            {
                int difference = newTechnology.Amount - oldTechnology.Amount;

                if (difference > 0)
                {
                    _value.text = difference.ToString();
                }
                else
                {
                    gameObject.SetActive(false);
                    return;
                }
            }

            var iconName = ReferenceDataScenario.Instance.GetCatalogItem(newTechnology.CatalogId).Icon;

            // A missing icon name is only logged; the cell is still activated and keeps whatever
            // sprite it had.
            if (iconName == null)
            {
                Debug.LogError(string.Format("Icon is null for technology: {0}", newTechnology.Type));
            }
            else
            {
                AtlasHolder.ShowIcon(_image, iconName, shouldResizeWidget: false);
            }

            gameObject.SetActive(true);
        }

    }
}
