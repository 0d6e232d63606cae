/*
 * Holds a main menu view model reference, and SetProperty raises a change notification only when
 * the assigned value differs.
 */
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels
{
    public class MainMenuMasterViewModel : DortaRiaBaseViewModel, IMainMenuMasterViewModel
    {
        private IMainMenuViewModel? _mainMenuViewModel;

        public IMainMenuViewModel? MainMenuViewModel
        {
            get { return _mainMenuViewModel; }
            set { SetProperty(ref _mainMenuViewModel, value); }
        }
    }
}
