/*
 * Keeps an energy bar, its labels and a restore button in step with the player's energy, taking
 * the maximum and the restore speed from the town hall catalog item. Update polls the current
 * player every frame, and OnPlayerUpdate applies a player container passed in. Both fill the bar
 * and show either the full text or a formatted time until full. Only OnPlayerUpdate writes the
 * maximum label, and only Update enables or disables the button. Button clicks are hooked between
 * OnEnable and OnDisable and start the restore scenario.
 */
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.UIControllers.Scenarios;
using UnityEngine;

namespace Assets.Scripts.UIScreens
{
  public class EnergyUpdateComponent : MonoBehaviour
  {
    [Tooltip("Текст над баром с энергией.")]
    public UILabel MaxEnergyLabel;

    [Tooltip("Форматирование для текста MaxEnergyFormat. " +
                   "Текст обязательно должен содержать \"{0}\". Вместо {0} будет подставлено значение")]
    public string MaxEnergyFormat;

    [Tooltip("Текст на баре с энергией")]
    public UILabel EnergyLabel;

    [Tooltip("Форматирование для текста EnergyLabel. " +
                   "Текст обязательно должен содержать \"{0}\". Вместо {0} будет подставлено значение")]
    public string EnergyRestoringFormat;

    [Tooltip("Текст, отображаемый EnergyLabel когда энергия полностью восстановлена.")]
    public string EnergyFullText;

    [Tooltip("Бар количества энергии")]
    public UISlider EnergyBar;
    
    public UIButtonController RestoreEnergyButton;
    
    public UIRestoreEnergyScenario RestoreEnergyScenario;
    /// <summary>
    /// Toggles only the bar's GameObject; the labels and the button keep their own active state.
    /// </summary>
    public void Show(bool flag)
    {
      EnergyBar.gameObject.SetActive(flag);
    }

    /// <summary>
    /// Subscribes here and unsubscribes in OnDisable, so each enable adds one handler and a
    /// disabled component ignores clicks.
    /// </summary>
    private void OnEnable()
    {
      if (RestoreEnergyButton != null)
      {
        RestoreEnergyButton.Click += RestoreEnergyButtonOnClick;
      }
    }
    
    private void Update()
    {
      var info = PlayerIdentityScenario.Instance.Player;
      if (info == null) return;

      // Each guard returns before any widget is touched, so until the player, the repositories and
      // the town hall item are loaded, the widgets keep whatever they showed last.
      if(LoadRepositoriesScenario.Instance == null
        || LoadRepositoriesScenario.Instance.InstanceRepository == null) return;

      var tbhCatalogeItem = BuildingProcessScenario.Instance.GetTownHallCatalogItemContainer();
      if (tbhCatalogeItem == null) return;

      if (EnergyLabel != null)
      {
        // Despite its name this holds the missing energy, MaxEnergy minus current energy, and zero
        // or below means full. With MaxEnergy 100 and Energy 40 it is 60; at an EnergyRestoreSpeed
        // of 2, the value 30 goes to ToTimeStringFromSeconds.
        float restoreTimeRemainsInSeconds = tbhCatalogeItem.MaxEnergy - info.Energy;

          if (RestoreEnergyButton != null)
          {
              // The button can be used only while energy is below the maximum.
              RestoreEnergyButton.Enabled = restoreTimeRemainsInSeconds > 0;
          }
        if (restoreTimeRemainsInSeconds <= 0)
        {
            EnergyLabel.text = EnergyFullText ?? string.Empty;
        }
        else
        {
          // With a speed of zero or below, the label is left unchanged and an error is logged
          // instead of dividing.
          if (tbhCatalogeItem.EnergyRestoreSpeed > 0)
          {
            float restoreTimeInSeconds = restoreTimeRemainsInSeconds / tbhCatalogeItem.EnergyRestoreSpeed;
            string restoreTimeString = restoreTimeInSeconds.ToTimeStringFromSeconds();

            // A null or empty format shows the bare time string; otherwise it replaces {0} in the
            // format.
            EnergyLabel.text = string.IsNullOrEmpty(EnergyRestoringFormat)
              ? restoreTimeString
              : string.Format(EnergyRestoringFormat, restoreTimeString);
          }
          else
          {
            Debug.LogError("EnergyRestoreSpeed == 0");
          }
        }
      }

      if (EnergyBar != null)
      {
        // Bar fill is current energy over maximum energy, and it is set even when EnergyLabel is
        // not assigned.
        EnergyBar.value = info.Energy / tbhCatalogeItem.MaxEnergy;
      }
    }

    /// <summary>
    /// Runs the same label and bar logic as Update on the given container, and also writes the
    /// maximum label. It leaves the button alone, and unlike Update it logs an error when the
    /// repositories are not loaded.
    /// </summary>
    public void OnPlayerUpdate(PlayerContainer player)
    {
      if(LoadRepositoriesScenario.Instance == null 
        || LoadRepositoriesScenario.Instance.InstanceRepository == null) 
      {
        Debug.LogError("EXPECTED SHIT JUST HAPPENED. SEE TRAP-2840 FOR MORE INFORMATION ON THIS SITUATION.");
        return;
      }

      var tbhCatalogeItem = BuildingProcessScenario.Instance.GetTownHallCatalogItemContainer();
      if (tbhCatalogeItem == null) return;
      
      if (EnergyLabel != null)
      {
        float restoreTimeRemainsInSeconds = tbhCatalogeItem.MaxEnergy - player.Energy;

        if (restoreTimeRemainsInSeconds <= 0)
        {
          EnergyLabel.text = EnergyFullText ?? string.Empty;
        }
        else
        {
          if (tbhCatalogeItem.EnergyRestoreSpeed > 0)
          {
            float restoreTimeInSeconds = restoreTimeRemainsInSeconds / tbhCatalogeItem.EnergyRestoreSpeed;
            string restoreTimeString = restoreTimeInSeconds.ToTimeStringFromSeconds();

            EnergyLabel.text = string.IsNullOrEmpty(EnergyRestoringFormat)
              ? restoreTimeString
              : string.Format(EnergyRestoringFormat, restoreTimeString);
          }
          else
          {
            Debug.LogError("EnergyRestoreSpeed == 0");
          }
        }
      }

      if (EnergyBar != null)
      {
        EnergyBar.value = player.Energy / tbhCatalogeItem.MaxEnergy;
      }

      if (MaxEnergyLabel != null)
      {
        // MaxEnergy is rendered by ToUIString(0) and then put in place of {0} when MaxEnergyFormat
        // is not empty.
        string maxEnergyString = tbhCatalogeItem.MaxEnergy.ToUIString(0);
        MaxEnergyLabel.text = string.IsNullOrEmpty(MaxEnergyFormat)
          ? maxEnergyString
          : string.Format(MaxEnergyFormat, maxEnergyString);
      }
    }
    
    private void RestoreEnergyButtonOnClick(UIButtonController uiButtonController)
    {
        // A missing scenario reference is logged with this component as context rather than
        // thrown, so the click does nothing.
        if (RestoreEnergyScenario != null)
        {
            RestoreEnergyScenario.StartSceanrio();
        }
        else
        {
            Debug.LogError("RestoreEnergyScenario refernce missing!", this);
        }
    }

    private void OnDisable()
    {
        if (RestoreEnergyButton != null)
        {
            RestoreEnergyButton.Click -= RestoreEnergyButtonOnClick;
        }
    }
  }
}
