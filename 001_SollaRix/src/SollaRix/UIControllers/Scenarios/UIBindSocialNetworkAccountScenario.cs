using System;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.Credentials;
using System.Linq;
using UnityEngine;

namespace SollaRix.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий привязки аккаунта социальной сети.
  /// </summary>
  public abstract class UIBindSocialNetworkAccountScenario : MonoBehaviour
  {
    /// <summary>
    /// Окно успешного бинда.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxController BindingSuccessMessageBox;
    /// <summary>
    /// Настройки для окна успешного бинда.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxSettings BindingSuccessMessageBoxSettings;

    /// <summary>
    /// Окно информации, что нужно перезапустить игру.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxController ApplicationWillBeRestartedMessageBox;
    /// <summary>
    /// Настройки для окна уведомления перезапуска игры.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxSettings ApplicationWillBeRestartedMessageBoxSettings;

    /// <summary>
    /// Окно уведомления о том, что что-то пошло не так.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxController UnknownErrorMessageBox;
    /// <summary>
    /// Настройки для окна уведомлении о том, что что-то пошло не так.
    /// </summary>
    [SerializeField]
    protected UIMessageBoxSettings UnknownErrorMessageBoxSettings;

    /// <summary>
    /// Stays null until Start resolves it, and may be filled later once repositories finish
    /// loading; StartUIBindScenario refuses to run while it is null.
    /// </summary>
    protected ISocialNetwork SocialNetwork;

    /// <summary>
    /// Тип социальной сети - должен быть задан фабриками дочерних классов.
    /// </summary>
    public abstract SocialNetworks SocialNetworkType { get; }

    /// <summary>
    /// Event invokes on successfull binding scenario finish.
    /// </summary>
    public event Action BindScenarioEndedSuccessfully;

    /// <summary>
    /// Действие, если аккаунт уже был привязан к другому акауниту.
    /// </summary>
    /// <param name="result"></param>
    protected abstract void OnBindAlreadyExist(BindSocialNetworkUserScenarioResult result);
    /// <summary>
    /// Действие, если привязанный ранее аккаунт был перепривязан
    /// к этому устройству.
    /// </summary>
    /// <param name="result"></param>
    protected abstract void OnAccountRebinded(BindSocialNetworkUserScenarioResult result);
    /// <summary>
    /// Действие, если на это устройство уже был привязан
    /// какой-либо аккаунт и был выполнен переключение на текущий аккаунт.
    /// </summary>
    /// <param name="result"></param>
    protected abstract void OnDeviceRebinded(BindSocialNetworkUserScenarioResult result);

    /// <summary>
    /// Сценарий привязки учетной записи соц. сети.
    /// </summary>
    protected readonly BindSocialNetworkUserScenario BindSocialNetworkUser =
      new BindSocialNetworkUserScenario();
    
    /// <summary>
    /// Запускаем Bind-сценарий.
    /// </summary>
    public void StartUIBindScenario()
    {
      // Local must also be present because SetScenarioArguments reads Local.Id; without a
      // logged-in local user there is no id to bind.
      if (SocialNetwork == null || SocialNetwork.Local == null)
      {
        Debug.LogError("Can't StartUIBindScenario, social network is not initialized yet.");
        return;
      }

      // Arguments are written into the shared scenario instance right before each start, so a
      // subclass override of SetScenarioArguments always sees the current social network state.
      SetScenarioArguments(BindSocialNetworkUser);
      BindSocialNetworkUser.Start(OnBindSocialNetworkUserScenarioFinished, false);
    }

    protected virtual void Start()
    {
      // Resolved in Start rather than Awake so the manager singleton has a chance to initialise
      // first; a null result here is retried after repositories load.
      SocialNetwork = MonoSingleton<SocialNetworksManagerComponent>.Instance.Manager.GetSocialNetwork(SocialNetworkType);
      // The handler unsubscribes itself on first call, so the silent login check runs at most once
      // per component.
      LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
    }

    private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer, InstanceDataRepositoryContainer instanceDataRepositoryContainer)
    {
      LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
      // Second chance to resolve the social network if it was not yet registered when Start ran.
      if (SocialNetwork == null)
      {
        SocialNetwork = MonoSingleton<SocialNetworksManagerComponent>.Instance.Manager.GetSocialNetwork(SocialNetworkType);
        if (SocialNetwork == null)
        {
          Debug.LogErrorFormat("Unable to get SocialNetwork of type {0} from SocialNetwor manager.", SocialNetworkType);
          return;
        }
      }
      
      if (instanceDataRepositoryContainer == null)
      {
        Debug.LogError("InstanceDataRepositoryContainer is null");
        return;
      }

      if (instanceDataRepositoryContainer.PlayerSocialNetworks == null)
      {
        return;
      }
      // Only a network already recorded for this player triggers a silent login; players who never
      // bound this network are not prompted.
      var playerSocialNetwork = instanceDataRepositoryContainer.PlayerSocialNetworks.FirstOrDefault(c => c.SocialNetwork == SocialNetworkType);

      if (playerSocialNetwork != null)
      {
        SocialNetwork.SilentLogin();
      }
    }
    
    /// <summary>
    /// Обрабатываем ответ сервера на бинд аккаунта.
    /// </summary>
    protected void OnBindSocialNetworkUserScenarioFinished(BindSocialNetworkUserScenarioResult result)
    {
      switch (result.ResponseType)
      {
        case SocialNetworkIdResponseType.Success:
          OnBindSuccess(result);
          break;
        case SocialNetworkIdResponseType.AlreadyExist:
          OnBindAlreadyExist(result);
          break;
        case SocialNetworkIdResponseType.DeviceRebinded:
          OnDeviceRebinded(result);
          break;
        case SocialNetworkIdResponseType.AccountRebinded:
          OnAccountRebinded(result);
          break;
        default:
          // Any response type not handled above lands here, including values added to the enum
          // later.
          Debug.LogError(string.Format("Account binding error SocialNetworkIdResponseType.{0}", result));
          // Without the error box the logout below is also skipped, so the local social session
          // stays logged in.
          if (UnknownErrorMessageBox == null)
          {
            Debug.LogError("UnknownErrorMessageBox refernce missing!", this);
            break;
          }
          UnknownErrorMessageBox.ApplySettings(UnknownErrorMessageBoxSettings).Show();
          // Logging out after an unknown failure leaves the social network unbound locally so the
          // player can retry from a clean state.
          SocialNetwork.Logout(null);
          break;
      }
    }

    /// <summary>
    /// Обработка смены аккаунта игровой.
    /// </summary>
    protected void ApplicationWillBeRestartedOnAnyAction(UIMessageBoxController messageBox)
    {
      // Handlers are removed from the restart box, while OnBindSuccess subscribes them on the
      // success box; when the two references differ, the success box keeps its subscriptions.
      if (ApplicationWillBeRestartedMessageBox != null)
      {
        ApplicationWillBeRestartedMessageBox.Accepted -= ApplicationWillBeRestartedOnAnyAction;
        ApplicationWillBeRestartedMessageBox.Discarded -= ApplicationWillBeRestartedOnAnyAction;
        ApplicationWillBeRestartedMessageBox.Closed -= ApplicationWillBeRestartedOnAnyAction;
      }

      // Restart is unconditional, whichever button or close action triggered this handler.
      ApplicationController.Instance.Restart();
    }

    protected virtual void SetScenarioArguments(BindSocialNetworkUserScenario scenario)
    {
      // Type is taken from the resolved network, not from SocialNetworkType, so both should agree
      // for a given subclass.
      scenario.SocialNetworkType = SocialNetwork.SocialNetworkType;
      scenario.SocialNetworkUserId = SocialNetwork.Local.Id;
    }

    protected virtual void OnBindSuccess(BindSocialNetworkUserScenarioResult result)
    {
      if (BindingSuccessMessageBox != null)
      {
        // Accept, discard and close all lead to a restart, so the player cannot dismiss the
        // success box and keep playing on the old session.
        BindingSuccessMessageBox.Accepted += ApplicationWillBeRestartedOnAnyAction;
        BindingSuccessMessageBox.Discarded += ApplicationWillBeRestartedOnAnyAction;
        BindingSuccessMessageBox.Closed += ApplicationWillBeRestartedOnAnyAction;

        BindingSuccessMessageBox.ApplySettings(BindingSuccessMessageBoxSettings).Show();
      }

      // Raised immediately, before the player reacts to the message box, and also when no success
      // box is assigned.
      BindScenarioEndedSuccessfully.SafeInvoke();
    }
  }
}
