/*
 * Asks the player to confirm spending a number of gems, hands the actual spend to
 * UISpendCrystalsScenario and passes its outcome on through Succeed or Failed. StartScenario
 * stores the counter, optionally applies text settings, tints the accept label by whether the
 * player can cover the count, subscribes to the box's Accepted, Discarded and Closed events and
 * shows the box. Each box handler unsubscribes and hides the box before going on. Accepting
 * subscribes to the spend scenario, whose result unsubscribes it and raises this scenario's event.
 * OnDisable removes both sets of handlers and hides the box.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий оплаты недостающего количества ресурсов кристаллами.
  /// </summary>
  public class UIPayWithCrystalsScenario : MonoBehaviour
  {
    /// <summary>
    /// Окно подтверждения оплаты кристаллами.
    /// </summary>
    [SerializeField, Tooltip("Окно уведомления о недостатке ресурсов.")]
    protected UIMaskedMessageBoxController payWithCrystalsMessageBox;

    /// <summary>
    /// Настройки текстов для уведомления об оплате кристаллами.
    /// </summary>
    [SerializeField, Tooltip("Настройки текстов для уведомления об оплате кристаллами.")]
    protected UIMessageBoxSettings payWithCrystalsMessageBoxSettings;
    /// <summary>
    /// When false, the box keeps whatever texts it already has, and
    /// payWithCrystalsMessageBoxSettings is ignored.
    /// </summary>
    [SerializeField]
    protected bool applyPayWithCrystalsMessageBoxSettings;

    /// <summary>
    /// Сценарий списания кристаллов.
    /// </summary>
    [SerializeField]
    private UISpendCrystalsScenario spendCrystalsScenario;

    // Определяет отображение количества кристаллов, которое потребовалось для покупки ресурсов игроком.
    [SerializeField]
    private Color enoughColor = Color.white;
    [SerializeField]
    private Color notEnoughColor = Color.red;

    /// <summary>
    /// Доступные для игрока ресурсы.
    /// </summary>
    private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

    /// <summary>
    /// Used for the affordability check and the log lines only; the gems are taken by
    /// UISpendCrystalsScenario, not here.
    /// </summary>
    private readonly ResourceTypes discardResourceType = ResourceTypes.Gems;
    /// <summary>
    /// Replaced on every StartScenario call and read again after acceptance. Count is read
    /// separately for the log, the colour check and the spend, so a counter that computes its value
    /// can give different numbers at each read.
    /// </summary>
    private ICounter counter;


    /// <summary>
    /// Событие оплаты успешно.
    /// </summary>
    public event Action<UIPayWithCrystalsScenario> Succeed;

    /// <summary>
    /// Событие ошибки при оплате кристаллами.
    /// </summary>
    public event Action<UIPayWithCrystalsScenario, bool> Failed;


    /// <summary>
    /// Wraps a fixed number in the private Counter so both overloads share one path.
    /// </summary>
    public void StartScenario(int count)
    {
      StartScenario(new Counter(count));
    }

    public void StartScenario(ICounter counter)
    {
      // Stored before the box check, so even a call that returns early with a missing box replaces
      // the previous counter.
      this.counter = counter;
      Debug.Log(string.Format("Need {0} of {1}.", counter.Count, discardResourceType), this);

      var messageBox = payWithCrystalsMessageBox;
      if (messageBox == null)
      {
        Debug.LogError("payWithCrystalsMessageBox reference missing!", this);
        return;
      }
      if (applyPayWithCrystalsMessageBoxSettings)
      {
        payWithCrystalsMessageBoxSettings.ApplyTo(messageBox);
      }

      messageBox.AcceptCounter = counter;
      // The label is white or red only as a hint; a red label does not block acceptance, and a
      // lack of gems is handled later by the spend scenario.
      messageBox.AcceptButtonController.Label.color =
        resources.CanDiscard(discardResourceType, counter.Count) ? enoughColor : notEnoughColor;
      // Each call adds these handlers once more, and they are removed only on close or in
      // OnDisable, so a new start should follow a finished one.
      messageBox.Accepted += OnPayWithCrystalsAccepted;
      messageBox.Discarded += OnPayWithCrystalsDiscard;
      // Closing the box is handled exactly like declining it, so both end in Failed with false.
      messageBox.Closed += OnPayWithCrystalsDiscard;
      messageBox.Show();
    }

    /// <summary>
    /// Unsubscribes before hiding, so later events from this box no longer reach this scenario. A
    /// null box is ignored.
    /// </summary>
    private void ClosePayWithCrytstalsMessageBox(UIMessageBoxController messageBox)
    {
      if (messageBox != null)
      {
        messageBox.Accepted -= OnPayWithCrystalsAccepted;
        messageBox.Discarded -= OnPayWithCrystalsDiscard;
        messageBox.Closed -= OnPayWithCrystalsDiscard;
        messageBox.Hide();
      }
    }

    private void OnPayWithCrystalsDiscard(UIMessageBoxController messageBox)
    {
      Debug.Log(string.Format("Paying with {0} cancelled.", discardResourceType), this);
      ClosePayWithCrytstalsMessageBox(messageBox);
      // False marks that the player declined at the confirmation box and no spend was tried.
      Failed.SafeInvoke(this, false);
    }

    private void OnPayWithCrystalsAccepted(UIMessageBoxController uiMessageBoxController)
    {
      // The confirmation box is closed before the spend starts, so any lack-of-gems box the spend
      // scenario opens does not appear alongside it.
      ClosePayWithCrytstalsMessageBox(uiMessageBoxController);
      Debug.Log(string.Format("Accepted paying with {0} of {1}.", counter.Count, discardResourceType), this);

      if (spendCrystalsScenario != null)
      {
        spendCrystalsScenario.Succeed += OnSpendCrystalsSucceded;
        spendCrystalsScenario.Failed += OnSpendCrystalsFailed;
        spendCrystalsScenario.StartScenario(counter.Count);
      }
      else
      {
        // With the reference missing, neither Succeed nor Failed is raised after acceptance.
        Debug.LogError("SpendCrystalsScenario reference missing!", this);
      }
    }

    private void UnsuscribeScenario(UISpendCrystalsScenario spendScenario)
    {
      if (spendScenario != null)
      {
        spendScenario.Failed -= OnSpendCrystalsFailed;
        spendScenario.Succeed -= OnSpendCrystalsSucceded;
      }
    }

    private void OnSpendCrystalsFailed(UISpendCrystalsScenario scenario, bool intendedFail)
    {
      UnsuscribeScenario(scenario);
			// True marks that the player accepted and the spend step failed. The spend scenario's
			// own flag is dropped here.
			Failed.SafeInvoke(this, true);
    }

    private void OnSpendCrystalsSucceded(UISpendCrystalsScenario scenario)
    {
      UnsuscribeScenario(scenario);
			Succeed.SafeInvoke(this);
    }

    /// <summary>
    /// Cleanup only: no event is raised, so a scenario still in progress ends without Succeed or
    /// Failed.
    /// </summary>
    private void OnDisable()
    {
      UnsuscribeScenario(spendCrystalsScenario);
      ClosePayWithCrytstalsMessageBox(payWithCrystalsMessageBox);
    }


    /// <summary>
    /// Returns the number it was built with on every read, unlike counters that compute their
    /// value.
    /// </summary>
    private sealed class Counter : ICounter
    {
      private readonly int count;

      public Counter(int count)
      {
        this.count = count;
      }

      int ICounter.Count
      {
        get { return count; }
      }
    }
  }
}
