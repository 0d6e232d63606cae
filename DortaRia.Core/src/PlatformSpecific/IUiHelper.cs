/*
 * Lets callers wait until the view of an MvvmCross view model, given by instance or by type, is
 * shown or closed, and ask whether the UI is running.
 */
using MvvmCross.ViewModels;

namespace DortaRia.Core.PlatformSpecific
{
    public interface IUiHelper
    {
        void WaitUntilViewIsClosed(IMvxViewModel viewModel);
        void WaitUntilViewIsShown(IMvxViewModel viewModel);
        void WaitUntilViewIsShown<TViewModel>();
        bool IsRunning();
    }
}
