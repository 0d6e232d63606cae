using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views.Base;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Java.Lang;
using DortaRia.Droid.ViewHelpers;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using DortaRia.Droid.Utils;
using Android.Widget;

namespace DortaRia.Droid.ViewBaseClasses
{
    /// <summary>
    /// Typed view-model wrapper over the non-generic fragment base; the cast assumes the bound view
    /// model is a TViewModel, otherwise it throws.
    /// </summary>
    public abstract class DortaRiaFragment<TViewModel> : DortaRiaFragment, IMvxView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
