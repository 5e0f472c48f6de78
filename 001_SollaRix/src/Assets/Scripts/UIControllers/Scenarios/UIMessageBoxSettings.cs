/*
 * Holds four serializable texts for a message box and copies them onto a UIMessageBoxController.
 * ApplyTo copies them directly, and the ApplySettings extension does the same but returns the
 * controller so that a call such as Show can follow it.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Настройки для окон сообщений.
  /// </summary>
  [Serializable]
  public sealed class UIMessageBoxSettings
  {
    /// <summary>
    /// Заголовок окна.
    /// </summary>
    public string TitleText;

    /// <summary>
    /// Текст окна.
    /// </summary>
    public string MessageText;

    /// <summary>
    /// Текст кнопки подтверждения.
    /// </summary>
    public string AcceptButtonText;

    /// <summary>
    /// Текст кнопки отменя.
    /// </summary>
    public string DiscardButtonText;

    /// <summary>
    /// Assigns all four fields, including null ones. On a null controller it only logs an error and
    /// changes nothing.
    /// </summary>
    public void ApplyTo(UIMessageBoxController controller)
    {
      if (controller == null)
      {
        Debug.LogError("Trying to apply settings for message box: message box controller not found.");
        return;
      }
      controller.Title = TitleText;
      controller.Message = MessageText;
      controller.AcceptText = AcceptButtonText;
      controller.DiscardText = DiscardButtonText;
    }

    /// <summary>
    /// Treats MessageText as a composite format string, so a MessageText of "Need {0}" with args 5
    /// gives "Need 5". string.Format throws when the template is null or a placeholder index
    /// exceeds args.
    /// </summary>
    public string FormatMessage(params object[] args)
    {
      return string.Format(MessageText, args);
    }

    public string FormatTitle(params object[] args)
    {
      return string.Format(TitleText, args);
    }
  }

  public static class UIMessageBoxSettingsExtesions
  {
    /// <summary>
    /// A null box or null settings is skipped without the error ApplyTo logs. The box itself is
    /// always returned, so calls can chain as in ApplySettings(settings).Show().
    /// </summary>
    public static UIMessageBoxController ApplySettings(this UIMessageBoxController messageBox, UIMessageBoxSettings settings)
    {
      if (messageBox != null && settings != null)
      {
        settings.ApplyTo(messageBox);
      }
      return messageBox;
    }
  }
}
