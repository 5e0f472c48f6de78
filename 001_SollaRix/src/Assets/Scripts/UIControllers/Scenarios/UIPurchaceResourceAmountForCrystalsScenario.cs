using SollaRix.Services.Enums;
using System;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  public sealed class UIPurchaceResourceAmountForCrystalsScenario : UIPayWithCrystalsScenario
  {
    [SerializeField]
    //маска для количества ресурсов
    private string quantityMask = "%QUANTITY";
    [SerializeField]
    private string resourceMask = "%RESOURCE";
    [SerializeField]
    private ResourceTitleSetting[] _resourceTitleSettings = new[]
      {
        new ResourceTitleSetting{Type = ResourceTypes.Gold, Title = "gold"},
        new ResourceTitleSetting{Type = ResourceTypes.Mana, Title = "elixir"},
        new ResourceTitleSetting{Type = ResourceTypes.Gems, Title = "crystals"}
      };

    /// <summary>
    /// Запускает сценарий. Подставляет в окно название и количество ресурса
    /// и создает окно для подтверждения траты данного кол-ва кристаллов. В случае подтверждения покупки
    /// происходит вычитание необходимого число кристаллов.
    /// </summary>
    /// <param name="resourceQuantity"></param>
    /// <param name="resourceType"></param>
    /// <param name="crystalsAmount"></param>
    public void StartScenario(int resourceQuantity, ResourceTypes resourceType, int crystalsAmount)
    {
      // A resource missing from the table gives an empty title rather than an error.
      var needResourceSettings = _resourceTitleSettings.GetSettings(resourceType);
      var resourceTitle = needResourceSettings != null ? needResourceSettings.Title : string.Empty;
      // Masks are filled before the base StartScenario shows the box; the box must be assigned, as
      // it is used here without a null check.
      payWithCrystalsMessageBox.SetMessageMaskValue(resourceMask, resourceTitle);
      payWithCrystalsMessageBox.SetMessageMaskValue(quantityMask, resourceQuantity);
      // crystalsAmount is the price in crystals; resourceQuantity only feeds the message text.
      StartScenario(crystalsAmount);
    }
  }
}
