/*
 * Shows one crystal pack for real-money purchase. The pack is set through SetPack, then UpdateData
 * copies its title, description, icon, amount and formatted price into the item. While a purchase
 * runs, the manager's started and finished events disable the item and automatic restart. A click
 * adds a one-shot finished handler, starts the purchase by pack id and closes the section on
 * success.
 */
using System.Globalization;
using SollaRix.Purchases;
using SollaRix.Scripts;

public sealed class GemShopItemController : ShopItemController
{
    public void SetPack(CrystalPackDescription pack)
    {
        this.pack = pack;
    }

    public override void Initialize(Assets.Scripts.UIScreens.Builder.Shop.ShopController shopController, Assets.Scripts.UIScreens.Builder.Shop.ShopSection shopSection)
    {
        // Every pack item subscribes, so any purchase, not only this item's, toggles this item and
        // automatic restart.
        IAPManager.Instance.PurchaseStarted += OnBeginOperation;
        IAPManager.Instance.PurchaseFinished += OnEndOperation;

        base.Initialize(shopController, shopSection);
    }

    protected override void UpdateData()
    {
        IsActive = true;
        Title = pack.Title;
        Description = pack.Desciption;
        Icon = pack.IconSpriteName;
        ItemAmount = pack.Amount;
        // The amount text is formatted with the invariant culture, so it does not vary with device
        // locale.
        Amount = ItemAmount.ToString(CultureInfo.InvariantCulture);
        Price = pack.FormattedPrice;
    }

    private void OnBeginOperation()
    {
        ApplicationController.Instance.AutomaticRestartEnabled = false;
        IsActive = false;
    }

    private void OnEndOperation(bool success)
    {
        ApplicationController.Instance.AutomaticRestartEnabled = true;
        // Re-enabled whether the purchase succeeded or not.
        IsActive = true;
    }

    protected override void OnItemClicked()
    {
        // Added per click and removed in OnSuccess on its first call, so it reacts only to the
        // next finished purchase.
        IAPManager.Instance.PurchaseFinished += OnSuccess;
        IAPManager.Instance.Purchase(pack.Id);
    }

    private void OnSuccess(bool success)
    {
        IAPManager.Instance.PurchaseFinished -= OnSuccess;
        if (success)
        {
            CloseSection();
        }
    }

    private void OnDestroy()
    {
        var ia = IAPManager.Instance;
        // Unsubscribing is skipped when IAPManager.Instance is null at destroy time.
        if (ia != null)
        {
            IAPManager.Instance.PurchaseStarted -= OnBeginOperation;
            IAPManager.Instance.PurchaseFinished -= OnEndOperation;
        }
    }

    private CrystalPackDescription pack;
}
