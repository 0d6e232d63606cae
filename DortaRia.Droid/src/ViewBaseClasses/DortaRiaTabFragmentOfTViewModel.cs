using MvvmCross.Platforms.Android.Views.Base;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace DortaRia.Droid.ViewBaseClasses
{
    /// <summary>
    /// Typed view-model wrapper; the cast throws if the bound view model is not a TViewModel.
    /// </summary>
    public abstract class DortaRiaTabFragment<TViewModel> : DortaRiaTabFragment, IMvxView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
