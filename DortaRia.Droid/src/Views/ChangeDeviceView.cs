/*
 * Device-change screen built on DeviceSelectionViewBase, which sets the theme, inflates the layout
 * and sets up the action bar. This subclass supplies only its layout id and leaves the quick
 * selection hook empty.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using DortaRia.Core;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Binding.BindingContext;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Common.MobileLogging;
using AndroidX.AppCompat.App;
using DortaRia.Core.Exceptions;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "Device Selection", Theme = "@style/DortaRiaTheme", Icon = "@drawable/AbDeviceSelectionPadding")]
    public class ChangeDeviceView : DeviceSelectionViewBase<IChangeDeviceViewModel>
    {
        /// <summary>
        /// Inflated by the base OnCreate through SetContentView(LayoutID).
        /// </summary>
        protected override int LayoutID => Resource.Layout.ChangeDeviceLayout;

        /// <summary>
        /// This screen has no quick selection, so the base class hook does nothing here.
        /// </summary>
        protected override void ShowQuickSelection()
        {
            
        }
    }
}
