/*
 * Shows a non-cancelable dialog for creating or editing a TimeEntry, bound through MvvmCross to an
 * ITimeLogDialogViewModel resolved in the constructor. OnCreateDialog inflates the bound layout
 * and wires the buttons. Save and Delete only close the dialog, while Back calls Cancel on the
 * view model before closing. The From and To fields open a time picker on a background task and
 * write the picked time back into the view model. OnStart then stretches the window and pads it by
 * orientation, and callers use ShowDialog, or ShowDialogWithResult to turn off SaveEntryOnClose
 * and get the view model's Entry back.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Dialogs;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;

namespace DortaRia.Droid.Dialogs
{
    public class TimeLogDialog : DialogFragmentBase<TimeEntry>, ITimeLogDialog
    {
        /// <summary>
        /// Typed view over the base ViewModel; the getter casts, so a base view model of another
        /// type makes it throw InvalidCastException.
        /// </summary>
        public new ITimeLogDialogViewModel ViewModel { get => (ITimeLogDialogViewModel)base.ViewModel; set => base.ViewModel = value; }

        public TimeLogDialog()
        {
            ViewModel = UI.Resolve<ITimeLogDialogViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Back press and outside touches cannot dismiss the dialog, which leaves the wired
            // buttons to close it.
            Cancelable = false;

            // Runs before BindingInflate so the inflated layout's bindings have a context to bind
            // against.
            EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.TimeLogDialogLayout, null);

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            var dialog = builder.Create();
            // AdjustResize is only the initial mode; OnStart runs after the dialog is created and
            // replaces it with AdjustPan.
            dialog.Window!.SetSoftInputMode(SoftInput.AdjustResize);

            var dialogTourFromEditText = view.FindViewById<TextView>(Resource.Id.createtimelogfrom);
            var dialogTourToEditText = view.FindViewById<TextView>(Resource.Id.createtimelogto);
            var btnBack = view.FindViewById<ImageButton>(Resource.Id.backbutton);
            var btnSave = view.FindViewById<Button>(Resource.Id.btnSave);
            var btnDelete = view.FindViewById<Button>(Resource.Id.btnDelete);

            // These two handlers only close the dialog and call nothing on the view model
            // themselves.
            btnSave.Click += (e, a) => DisposeDialog();
            btnDelete.Click += (e, a) => DisposeDialog();
            // Back, unlike Save and Delete, calls Cancel on the view model before closing.
            btnBack.Click += (e, a) =>
            {
                ViewModel.Cancel();
                DisposeDialog();
            };

            dialogTourFromEditText.Click += ((e, a) =>
            {
                // Task.Run lets the click handler return at once; the picker is seeded with the
                // current From, and its returned time is assigned to From on the background
                // thread.
                System.Threading.Tasks.Task.Run(() =>
                {
                    var timePickerDialog = UI.Resolve<ITimePickerDialog>();
                    timePickerDialog.SetTime(ViewModel.From);
                    ViewModel.From = timePickerDialog.ShowDialog();
                });
            });
            dialogTourToEditText.Click += ((e, a) =>
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    var timePickerDialog = UI.Resolve<ITimePickerDialog>();
                    timePickerDialog.SetTime(ViewModel.To);
                    ViewModel.To = timePickerDialog.ShowDialog();
                    // Choosing an end time also calls DisableTimer, which the From handler does
                    // not do.
                    ViewModel.DisableTimer();
                });
            });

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

            // AdjustPan replaces the AdjustResize set in OnCreateDialog, and MatchParent on both
            // axes fills the screen so the padding below forms the visible margin.
            dialog.Window!.SetSoftInputMode(SoftInput.AdjustPan);
            dialog.Window!.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            
            var metrics = Resources!.DisplayMetrics;

            //  Device Orientation is Vertical
            if (metrics.WidthPixels < metrics.HeightPixels)
            {
                // Width < height is treated as portrait, e.g. 1080x1920; a square display matches
                // neither branch and gets no padding.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_top_vertical),
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_left_vertical),
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_left_vertical)
                );
            }

            //  Device Orientation is Horizontal
            else if (metrics.WidthPixels > metrics.HeightPixels)
            {
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_horizontal),
                    Resources.GetDimension(Resource.Dimension.createtimelog_dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal)
                );
            }
        }

        public void ShowDialog(bool cancelEnabled = true)
        {
            // With false, both the fragment and the view model become non-cancelable; with true
            // nothing is changed, so an earlier false stays in effect.
            if (!cancelEnabled)
            {
                Cancelable = false;
                ViewModel.CancelEnabled = false;
            }

            base.ShowDialog();
        }

        public TimeEntry? ShowDialogWithResult(bool cancelEnabled = true)
        {
            // SaveEntryOnClose is switched off so the entry comes back to the caller; the ?.
            // yields null if ViewModel is null when the result is read.
            ViewModel.SaveEntryOnClose = false;
            if (!cancelEnabled)
            {
                Cancelable = false;
                ViewModel.CancelEnabled = false;
            }

            return ShowDialog(() => ViewModel?.Entry);
        }
    }
}
