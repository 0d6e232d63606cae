namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents a notification view.
    /// </summary>
    public interface INotificationView
    {
        #region Methods

        /// <summary>
        /// Shows a notification with the specified caption and body.
        /// </summary>
        /// <param name="caption">The caption of the notification.</param>
        /// <param name="body">The body of the notification.</param>
        void ShowNotification(string caption, string body);

        /// <summary>
        /// Hides the notification.
        /// </summary>
        void HideNotification();

        #endregion
    }
}
