/*
 * Spends a gem count at once when the player's balance covers it and raises Succeed. Otherwise it
 * shows a lack-of-gems box, after which every answer ends in Failed. The box's Accepted, Discarded
 * and Closed events each have their own handler, and each handler unsubscribes and hides the box
 * before raising Failed. Accepting also opens the shop's treasure section when openShop is set.
 * Failed's flag is true only when the box was closed, and false when it was declined or accepted.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий списания кристаллов.
  /// </summary>
  public sealed class UISpendCrystalsScenario : MonoBehaviour
  {
    /// <summary>
    /// Сообщение, показываемое при недостатке кристаллов для покупки
    /// необходимоей компенсации суммы при отсутствии необходимой емкости хранилища.
    /// </summary>
    [SerializeField, Tooltip("Окно уведомления о недостатке кристаллов.")]
    private UIMessageBoxController crystalsLackMessageBox;

    /// <summary>
    /// Настройки текстов для уведомления о недостатке кристаллов при оплате ресурсов кристаллами.
    /// </summary>
    [SerializeField, Tooltip("Настройки текстов для уведомления о недостатке емкости в хранилищах для компенсации недостающего количества ресурсов кристаллами.")]
    private UIMessageBoxSettings crystalsLackMessageBoxSettings;

    /// <summary>
    /// When false, the box keeps its existing texts and crystalsLackMessageBoxSettings is not used.
    /// </summary>
    [SerializeField]
    private bool applyCrystalsLackMessageBoxSettings;

    /// <summary>
    /// Информация о ресурсах игрока.
    /// </summary>
    private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

    private readonly ResourceTypes discardResourceType = ResourceTypes.Gems;

    /// <summary>
    /// Raised only on the direct path, after the gems have been taken.
    /// </summary>
    public event Action<UISpendCrystalsScenario> Succeed;

    /// <summary>
    /// The flag is true only for the Closed path; Discard and Accept both pass false.
    /// </summary>
    public event Action<UISpendCrystalsScenario, bool> Failed;

    /// <summary>
    /// Controls only whether accepting the lack box opens the shop; the payment fails either way.
    /// </summary>
    [SerializeField]
    private bool openShop = true;


    /// <summary>
    /// Списание со счета игрока указанного количества кристаллов.
    /// Если кристаллов для списания не хватает, то вызывает окно,
    /// предлагающее выполнить покупку кристаллов.
    /// </summary>
    /// <param name="count">Количество необходимых кристаллов.</param>
    public void StartScenario(int count)
    {
      Debug.Log(string.Format("Trying to pay with {0} of {1}.", count, discardResourceType), this);
      var amount = resources.Get(discardResourceType);
      // The check includes equality. With 10 gems, a count of 10 is paid and leaves 0, while a
      // count of 11 shows the box. A count of 0 is paid whenever the balance is not negative.
      if (amount >= count)
      {
        // Discard happens before Succeed, so Succeed listeners already see the reduced balance.
        resources.Discard(discardResourceType, count);
        Debug.Log(string.Format("Paid with {0} of {1}.", count, discardResourceType), this);
        Succeed.SafeInvoke(this);

        return;
      }

      Debug.Log(string.Format("Not enough {0}.", discardResourceType), this);
      var messageBox = crystalsLackMessageBox;
      if (messageBox == null)
      {
        Debug.LogError("_crystalsLackMessageBox reference missing!", this);
        // Returns without raising either event, so a caller waiting on Succeed or Failed gets no
        // answer.
        return;
      }
      if (applyCrystalsLackMessageBoxSettings)
      {
        crystalsLackMessageBoxSettings.ApplyTo(messageBox);
      }

      // These handlers are added on every shortfall and removed only in
      // CloseCrystalsMissingMessageBox, so the box must be answered before the next shortfall.
      messageBox.Accepted += CrystalsLackMessageBoxOnAccepted;
      messageBox.Discarded += CrystalsLackMessageBoxOnDiscard;
      messageBox.Closed += CrystalsLackMessageBoxOnCancel;
      messageBox.Show();

      return;
    }

    private void CrystalsLackMessageBoxOnDiscard(UIMessageBoxController uiMessageBoxController)
    {
      Debug.Log(string.Format("Discarded byuing new {0}.", discardResourceType), this); 
      CloseCrystalsMissingMessageBox(uiMessageBoxController);
      Failed.SafeInvoke(this, false);
    }

    private void CrystalsLackMessageBoxOnCancel(UIMessageBoxController uiMessageBoxController)
    {
      Debug.Log(string.Format("Canceled byuing new {0}.", discardResourceType), this); 
      CloseCrystalsMissingMessageBox(uiMessageBoxController);
      // True sets closing the box apart from the explicit Discard button.
      Failed.SafeInvoke(this, true); 
    }

    private void CrystalsLackMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
    {
      Debug.Log(string.Format("Accepted byuing new {0}.", discardResourceType), this);
      CloseCrystalsMissingMessageBox(uiMessageBoxController);
      // Failed is raised before the shop opens, because accepting here leads to buying gems and
      // does not complete the current payment.
      Failed.SafeInvoke(this, false);
      if (openShop)
      {
        SollaRix.Client.UI.GameUI.ShopController.OpenTreasureSection(false);
      }
    }

    /// <summary>
    /// Unsubscribes all three handlers before hiding, so later events from this box no longer reach
    /// this scenario. A null box is ignored.
    /// </summary>
    private void CloseCrystalsMissingMessageBox(UIMessageBoxController messageBox)
    {
      if (messageBox != null)
      {
        messageBox.Accepted -= CrystalsLackMessageBoxOnAccepted;
        messageBox.Discarded -= CrystalsLackMessageBoxOnDiscard;
        messageBox.Closed -= CrystalsLackMessageBoxOnCancel;

        messageBox.Hide();
      }
    }
  }
}
