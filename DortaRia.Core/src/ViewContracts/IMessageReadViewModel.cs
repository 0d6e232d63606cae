using System;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for reading a message.
    /// </summary>
    public interface IMessageReadViewModel : IViewModel
    {
        #region Message

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        ShortMessage Message { get; set; }

        #endregion

        #region TextAnswer

        /// <summary>
        /// Gets a value indicating whether the text answer is visible.
        /// </summary>
        bool IsTextAnswerVisible { get; }

        /// <summary>
        /// Gets a value indicating whether the text answer is selected.
        /// </summary>
        bool IsTextAnswerSelected { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command for clicking button 1.
        /// </summary>
        IMvxCommand ClickBt1Command { get; }

        /// <summary>
        /// Gets the command for clicking button 2.
        /// </summary>
        IMvxCommand ClickBt2Command { get; }

        /// <summary>
        /// Gets a value indicating whether the button is enabled.
        /// </summary>
        bool IsButtonEnabled { get; }

        /// <summary>
        /// Gets the command for toggling the text answer.
        /// </summary>
        IMvxCommand ToggleTextAnswerCommand { get; }

        /// <summary>
        /// Gets or sets the action to close the dialog.
        /// </summary>
        Action CloseDialog { get; set; }

        #endregion
    }
}
