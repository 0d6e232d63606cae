/*
 * Shows a full-screen, non-cancelable list of tour positions and returns the view model's Position
 * once OK is pressed. Init must pass the positions to the view model before the dialog is shown.
 * OnCreateDialog inflates the bound layout and wires OK to close the dialog. OnStart stretches the
 * window to fill its parent and then applies padding from dimension resources that depend on the
 * screen orientation.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System.Collections.Generic;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;
using Button = Android.Widget.Button;

namespace DortaRia.Droid.Dialogs
{
    public class CustomerDialog : DialogFragmentBase<TourPosition>, ICustomerDialog
    {
        View _view;
        public CustomerDialog()
        {
            ViewModel = UI.Resolve<ICustomerDialogViewModel>();
        }

        public new ICustomerDialogViewModel ViewModel
        {
            get => (ICustomerDialogViewModel)base.ViewModel;
            set => base.ViewModel = (MvvmCross.ViewModels.IMvxViewModel)value;
        }

        public void Init(List<TourPosition> tourPositions)
        {
            ViewModel.InitCustomers(tourPositions);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            _view = this.BindingInflate(Resource.Layout.CustomerDialogLayout, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            _buttonOk = _view.FindViewById<Button>(Resource.Id.buttonOk);
            builder.SetView(_view);

            AlertDialog dialog = builder.Create();

            _buttonOk.Click += (sender, args) =>
            {
                DisposeDialog();
            };

            return dialog;
        }

        /// <summary>
        /// OK button from the inflated layout; its click closes the dialog and unblocks ShowDialog.
        /// </summary>
        private Button _buttonOk;

        public override void OnStart()
        {
            base.OnStart();

            var dialog = Dialog;

            // OnStart can run when no dialog has been created; without one there is no window to
            // size.
            if (dialog == null)
            {
                return;
            }

            // The window first fills the parent, and the padding below then forms the visible
            // margins.
            dialog?.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var metrics = Resources.DisplayMetrics;

            // In portrait the left margin resource is reused for the right and bottom edges; only
            // the top has its own value.
            if (metrics.WidthPixels < metrics.HeightPixels)
            {
                DialogResizeHelper.SetPadding(dialog,
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical)
                    );
            }
            else if (metrics.WidthPixels > metrics.HeightPixels)
            {
                // In landscape top and bottom have their own values and the left value also serves
                // the right edge; when width equals height neither branch runs and no padding is
                // set.
                DialogResizeHelper.SetPadding(dialog,
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_horizontal),
                Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal)
);
            }
        }


        public new TourPosition ShowDialog()
        {
            return ShowDialog(() =>
            {
                // Whatever Position holds when OK closes the dialog is returned.
                return ViewModel.Position;
            });
        }
    }
}
