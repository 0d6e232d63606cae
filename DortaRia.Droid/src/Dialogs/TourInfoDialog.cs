/*
 * Shows the current tour's details in a full-screen dialog that cannot be cancelled. The
 * constructor resolves the view model. OnCreateDialog inflates the bound layout, titles it with
 * the tour index, sets the list divider and wires the back arrow to close the dialog. OnStart then
 * stretches the window and pads it by screen orientation.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.RecyclerView.Widget.Helper;
using MvvmCross.Converters;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Controls.IxrorioMvxRecyclerView;
using DortaRia.Droid.Utils;
using RecyclerView = MvvmCross.DroidX.RecyclerView.MvxRecyclerView;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// Full-screen dialog that shows the current tour's details as a list.
    /// </summary>
    public class TourInfoDialog : DialogFragmentBase, ITourInfoDialog
    {
        /// <summary>
        /// Set in OnCreateDialog from the inflated layout, so it is null before the dialog is
        /// created.
        /// </summary>
        public TextView? Tourtitle;
        public int Tourposition;
        private ImageButton? _btnCancel;

        public TourInfoDialog()
        {
            // Resolved here so that OnCreateDialog can read ViewModel.Tour when it builds the
            // title.
            ViewModel = UI.Resolve<ITourInfoViewModel>();
        }

        /// <summary>
        /// Casts whatever the base class holds, so a view model of another type throws
        /// InvalidCastException on read.
        /// </summary>
        public new ITourInfoViewModel ViewModel { get => (ITourInfoViewModel)base.ViewModel; set => base.ViewModel = value; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Back presses and outside taps do not dismiss the dialog; the back-arrow handler
            // below is the only way to close it.
            Cancelable = false;

            EnsureBindingContextIsSet();

            // No parent is given because the AlertDialog built below hosts the view.
            var view = this.BindingInflate(Resource.Layout.TourInfoLayout, null);

            var builder = new AlertDialog.Builder(Activity);
            _btnCancel = view.FindViewById<ImageButton>(Resource.Id.backarrowbutton);
            

            builder.SetView(view);
            Tourtitle = view.FindViewById<TextView>(Resource.Id.tournumber);


            if (Tourtitle != null)
            {
                // Requires ViewModel.Tour to be set before the dialog is created; a null tour
                // throws here.
                Tourtitle.Text = Resources.GetString(Resource.String.ActionBar_tour) + " " + ViewModel.Tour!.Index;
            }

            var v = view.FindViewById<RecyclerView>(Resource.Id.tourinfo_list); 

            // The list is filled through its layout binding; only the divider is set in code.
            v.SetDivider(Resource.Drawable.ListDividerLight);
            var dialog = builder.Create();
            // AdjustResize shrinks the window when the soft keyboard opens instead of letting the
            // keyboard cover it.
            dialog!.Window!.SetSoftInputMode(SoftInput.AdjustResize);
            _btnCancel.Click += (e, a) =>
            {
                DisposeDialog();
            };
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

            // Done in OnStart because the dialog's window is only laid out once it is shown; this
            // overrides the AlertDialog's default width.
            dialog.Window!.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // On a square screen neither branch runs and no padding is set.
            var metrics = Resources!.DisplayMetrics;
            
            //  Device Orientation is Vertical
            if (metrics.WidthPixels < metrics.HeightPixels)
            {
                // In portrait, the right and bottom padding reuse the left dimension; only the top
                // has its own value.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_vertical)
                );
            }

            //  Device Orientation is Horizontal
            else if (metrics.WidthPixels > metrics.HeightPixels)
            {
                // In landscape, both sides use the left dimension, while the top and bottom use
                // their own values.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal)
                );
            }
        }
    }
}
