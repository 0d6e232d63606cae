namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents a child view model shown inside the main menu.
    /// </summary>
    public interface IMainMenuChildViewModel : IChildViewModel
    {
        #region Methods

        /// <summary>
        /// Closes the child view.
        /// </summary>
        /// <param name="showMainMenu">Indicates whether the main menu is to be shown afterwards.</param>
        void Close(bool showMainMenu);

        /// <summary>
        /// Handles the back button press.
        /// </summary>
        /// <returns>True if the back button press is handled, otherwise false.</returns>
        bool HandleBackButton();

        #endregion
    }
}
