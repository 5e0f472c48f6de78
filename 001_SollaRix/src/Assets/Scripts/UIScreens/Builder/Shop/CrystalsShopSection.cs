/*
 * Builds the crystal-pack shop grid by cloning one template object per pack description from the
 * in-app purchase manager. Each clone is bound to its pack and registered by index, then the
 * template is hidden and the grid laid out before base initialization runs.
 */
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Purchases;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Shop
{
    public class CrystalsShopSection : ShopSection
    {
        public GameObject itemTemplate;
        public UIGrid grid;

        protected override void InitializeItems(ShopController shopController)
        {
            if (itemTemplate == null)
            {
                Debug.LogError("Missing item template", this);
                return;
            }

            // Clones copy the template's components, so checking the template once covers every
            // item fetched with GetComponent in the loop.
            if (itemTemplate.GetComponent<GemShopItemController>() == null)
            {
                Debug.LogError("Item template is missing controller", this);
                return;
            }

            var prices = IAPManager.Instance.GetCrystalPackDescriptions();

            // Activated before cloning so every clone starts active; the template is switched off
            // again after the loop.
            itemTemplate.SetActive(true);

            for (int i = 0; i < prices.Length; i++)
            {
                var itemObject = Object.Instantiate(itemTemplate);
                var itemTransform = itemObject.transform;
                grid.AddChild(itemTransform);
                // Keeps visual order equal to pack order, e.g. the third pack gets sibling index
                // 2.
                itemTransform.SetSiblingIndex(i);
                itemTransform.localScale = Vector3.one;
                var item = itemObject.GetComponent<GemShopItemController>();
                item.SetPack(prices[i]);
                Add(i, item);
            }

            // Move template to last index for reposition correctness
            itemTemplate.transform.SetAsLastSibling();
            itemTemplate.SetActive(false);

            grid.Reposition();
            // Runs after all items are added under indices 0 to prices.Length - 1.
            base.InitializeItems(shopController);
        }
    }
}
