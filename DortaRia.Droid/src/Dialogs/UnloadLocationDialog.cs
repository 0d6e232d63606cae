/*
 * Dialog for choosing an unload location for a customer, returning the location id and customer
 * position as nullable ints. The caller first seeds the view model through Init, then calls
 * ShowDialog, which reads the view model's Location when the base call returns. OnCreateDialog
 * inflates the bound layout, and the OK button only closes it. OnStart stretches the window to
 * full screen and applies padding that depends on orientation, read from dimension resources.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Utils;
using static Android.Widget.AdapterView;

namespace DortaRia.Droid.Dialogs
{
    public class UnloadLocationDialog : DialogFragmentBase<(int? LocationId, int? CustomerPos)>, IUnloadLocationDialog
    {
        private View _view;
        private Button _buttonOk;
        
        public new IUnloadLocationDialogViewModel ViewModel { get => (IUnloadLocationDialogViewModel)base.ViewModel; set => base.ViewModel = value; }

        public UnloadLocationDialog()
        {
            ViewModel = UI.Resolve<IUnloadLocationDialogViewModel>();
        }

        /// <summary>
        /// Forwards the customer id and position to InitFromCustomer so the view model knows which
        /// customer the locations belong to.
        /// </summary>
        public void Init(int customerID, int customerPos)
        {
            ViewModel.InitFromCustomer(customerID, customerPos);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            EnsureBindingContextIsSet();

            _view = this.BindingInflate(Resource.Layout.UnloadLocationLayout, null);

            var builder = new AlertDialog.Builder(Activity);

            _buttonOk = _view.FindViewById<Button>(Resource.Id.buttonOk);
            
            builder.SetView(_view);
            
            var dialog = builder.Create();

            // OK only closes; the result is whatever Location the bound layout left in the view
            // model.
            _buttonOk.Click += (e, a) => DisposeDialog();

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

            // MatchParent on both axes fills the screen; the padding below gives the visible
            // margin.
            dialog.Window!.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var metrics = Resources!.DisplayMetrics;
            
            //  Device Orientation is Vertical
            if (metrics.WidthPixels < metrics.HeightPixels)
            {
                // Portrait branch, e.g. 1080x1920 where width < height; a square display matches
                // neither branch and keeps no padding.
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
                // Landscape uses separate left, top and bottom dimensions, with the left value
                // reused for the right side.
                dialog.SetPadding(
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_top_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_left_horizontal),
                    Resources.GetDimension(Resource.Dimension.dialog_outer_window_margin_bottom_horizontal)
                );
            }
        }

        public (int? customerID, int? customerPos) ShowDialog()
        {
            // If no location was chosen, Location is null and the tuple is (null, null); the
            // element names differ from the base's (LocationId, CustomerPos) but map by position.
            return ShowDialog(() => (ViewModel.Location?.Id, ViewModel.Location?.CustomerPos));
        }
    }
}
