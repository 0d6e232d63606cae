/*
 * Device selection screen built on DeviceSelectionViewBase. It supplies the layout that the base
 * inflates, hands the quick selection hook to its ViewModel, and overrides the font scale update
 * on resume with an empty body.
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
using DortaRia.Droid.ViewBaseClasses;
using AndroidX.AppCompat.App;

namespace DortaRia.Droid.Views
{
    [Activity(Label = " Device Selection", Theme = "@style/DortaRiaTheme", Icon = "@drawable/AbDeviceSelectionPadding")]
    public class DeviceSelectionView : DeviceSelectionViewBase<IDeviceSelectionViewModel>
    {
        protected override int LayoutID => Resource.Layout.DeviceSelectionLayout;

        protected override void ShowQuickSelection()
        {
            // Unlike the empty version in ChangeDeviceView, this hook passes the call straight to
            // the ViewModel.
            ViewModel.ShowQuickSelection();
        }

        /// <summary>
        /// Font scale is not updated on resume for this screen.
        /// </summary>
        protected override void OnResumeUpdateFontScale()
        {
            
        }
    }
}
