namespace SollaRix.Client.PushNotifications
{
    /// <summary>
    /// Помогает обработать push-уведомление.
    /// </summary>
    public interface IPushNotificationsController
    {
        /// <summary>
        /// Позволяет юзеру выключить push-уведомления через диалоговое окно.
        /// </summary>
        void ProcessPushNotificationDialog();
    }
}
