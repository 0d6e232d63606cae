/*
 * Dialog for picking vehicles as compartment holders, returning the selected list. InitDialog
 * passes the candidates, the trailer swap flag and an optional transfer type to the view model and
 * marks the dialog initialized. ShowDialog returns null until that has happened, and otherwise
 * returns CurrentlySelectedVehicles once the base call returns. Cancel clears the selection to
 * null before closing, and OK closes only when the view model's trailer-limit check returns false.
 * OnStart sets full width, content height and padding by orientation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;
using static Android.Widget.AdapterView;

namespace DortaRia.Droid.Dialogs
{
    public class VehicleSelectionDialog : DialogFragmentBase<List<CompartmentHolder>>, IVehicleSelectionDialog
    {
        public VehicleSelectionDialog()
        {
            ViewModel = UI.Resolve<IVehicleSelectionDialogViewModel>();
        }

        public new IVehicleSelectionDialogViewModel ViewModel { get => (IVehicleSelectionDialogViewModel)base.ViewModel; set => base.ViewModel = value; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.VehicleSelectionLayout, null);

            var builder = new AlertDialog.Builder(Activity);

            var btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            var btnOk = view.FindViewById<Button>(Resource.Id.btnOk);

            builder.SetView(view);

            var dialog = builder.Create();

            btnCancel.Click += (e, a) => BtnCancelOnClick();
            btnOk.Click += BtnOkOnClick;

            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();

            var dialog = Dialog;
            if (dialog == null)
            {
                return;
            }

            // Full width but WrapContent height, so the dialog's height follows its content
            // instead of filling the screen.
            dialog.Window!.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            var metrics = Resources!.DisplayMetrics;

            //  Device Orientation is Vertical
            if (metrics.WidthPixels < metrics.HeightPixels)
            {
                // Portrait mixes the shared left value with trailerselection_ top and bottom
                // values; a square display matches neither branch and gets no padding.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.trailerselection_dialog_outer_window_margin_top_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.trailerselection_dialog_outer_window_margin_bottom_vertical)
                );
            }

            //  Device Orientation is Horizontal
            else if (metrics.WidthPixels > metrics.HeightPixels)
            {
                // Landscape uses distinct trailerselection_ left and right values and the shared
                // bottom value.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.trailerselection_dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.trailerselection_dialog_outer_window_margin_top_horizontal),
                    Resources.GetDimension(Resource.Dimension.trailerselection_dialog_outer_window_margin_right_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal)
                );
            }
        }

        public void InitDialog(List<CompartmentHolder> list, bool isTrailerSwapVisible, TransferType? transferType = default)
        {
            ViewModel.Init(list, isTrailerSwapVisible, transferType);
            IsInitialized = true;
        }

        public List<CompartmentHolder> ShowDialog()
        {
            // Returns the same null that Cancel produces, without showing the dialog.
            if (!IsInitialized) return null;

            return ShowDialog(() => ViewModel.CurrentlySelectedVehicles);
        }

        private void BtnCancelOnClick()
        {
            // Null is what ShowDialog then returns to signal a cancel.
            ViewModel.CurrentlySelectedVehicles = null;
            DisposeDialog();
        }

        private async void BtnOkOnClick(object a, EventArgs b)
        {
            // The check runs off the UI thread; true means the maximum-trailers message was shown
            // and the dialog stays open for the user to change the selection.
            var show = await Task.Run(() => ViewModel.ShowMaxTrailersAddedErrorMessage());
            if (!show)
            {
                DisposeDialog();
            }
        }
    }
}
