/*
 * Lets a view ask its host to show another view model through an MvvmCross request.
 */
using MvvmCross.ViewModels;

namespace DortaRia.Droid.ViewHelpers
{
    public interface IFragmentHost
    {
        void Show(MvxViewModelRequest request);
    }
}
