using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the main menu.
    /// </summary>
    public interface IMainMenuViewModel : IViewModel, IViewModelWithChild<IMainMenuChildViewModel>
    {
        #region MainMenu
        /// <summary>
        /// Gets or sets a value indicating whether the main menu is open.
        /// </summary>
        bool IsMenuOpen { get; set; }

        /// <summary>
        /// Gets or sets the list of menu items.
        /// </summary>
        List<MenuItem> MenuItems { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Synchronizes data between the main menu and the view model.
        /// </summary>
        void Sync();

        /// <summary>
        /// Logs out the user.
        /// </summary>
        void Logout();

        /// <summary>
        /// Handles the back button press event.
        /// </summary>
        /// <returns>True if the event is handled, otherwise false.</returns>
        bool OnBackButtonPressed();
        #endregion
    }

}
