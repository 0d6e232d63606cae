using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for sending a message.
    /// </summary>
    public interface IMessageSendViewModel : IViewModel
    {
        #region MessageHeading

        /// <summary>
        /// Gets or sets the heading of the message.
        /// </summary>
        string MessageHeading { get; set; }

        #endregion

        #region MessageContent

        /// <summary>
        /// Gets or sets the content of the message.
        /// </summary>
        string MessageContent { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to send the message.
        /// </summary>
        IMvxCommand ClickSendCommand { get; }

        #endregion
    }
}
