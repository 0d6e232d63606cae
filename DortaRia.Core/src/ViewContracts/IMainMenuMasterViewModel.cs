using MvvmCross.ViewModels;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the master view model that hosts the main menu.
    /// </summary>
    public interface IMainMenuMasterViewModel : IMvxViewModel
    {
        /// <summary>
        /// Gets or sets the main menu view model.
        /// </summary>
        IMainMenuViewModel MainMenuViewModel { get; set; }
    }
}
