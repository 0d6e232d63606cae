/*
 * Shows a list of products whose extra data fields can be edited and returns the view model's bool
 * Result. Callers set the title, quantity visibility and products before showing. OnCreateDialog
 * links the auto-complete fields, inflates the bound layout and lets the view model's
 * DismissDialog event close the dialog. The sizing in OnStart depends on a
 * CustomerOrderDocumentScanned view parameter in the work context, which Dispose removes again.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Orientation = Android.Content.Res.Orientation;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class ProductsWithEditableDataFieldsDialog : DialogFragmentBase<bool>, IProductsWithEditableDataFieldsDialog
    {
        private RelativeLayout _rootLayout;

        public new IProductsWithEditableDataFieldsViewModel ViewModel
        {
            get => (IProductsWithEditableDataFieldsViewModel)base.ViewModel;
        }

        public ProductsWithEditableDataFieldsDialog()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IProductsWithEditableDataFieldsViewModel>();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // This runs before the layout is inflated and bound.
            ViewModel.LinkAutoCompleteFields();

            Cancelable = false;
            this.EnsureBindingContextIsSet();

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            View view = this.BindingInflate(Resource.Layout.ProductsWithEditableDataFieldsDialogLayout, null);

            _rootLayout = view.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            builder.SetView(view);

            AlertDialog dialog = builder.Create();


            // The view model closes the dialog by raising DismissDialog, and no buttons are wired
            // here.
            ViewModel.DismissDialog += DisposeDialog;

            return dialog;
        }

        public override void Dispose()
        {
            // Clears the scanned flag so a later instance uses the default sizing unless the flag
            // is set again.
            UI.Resolve<IWorkContext>().ViewParameters.Remove(ViewParameter.CustomerOrderDocumentScanned);
            base.Dispose();
        }

        public override void OnStart()
        {
            base.OnStart();

            if (UI.Resolve<IWorkContext>().GetViewParameterOrDefault<bool>(ViewParameter.CustomerOrderDocumentScanned))
            {
                // These are fractions of the screen: a 1080x1920 portrait display gives
                // (int)(1080*0.90)=972 by (int)(1920*0.70)=1344 pixels. Landscape swaps the
                // fractions, so a 1920x1080 display gives 1344 by 972.
                var widthPercentage = 0.90;
                var heightPercentage = 0.70;

                if (Resources.Configuration.Orientation == Orientation.Landscape)
                {
                    widthPercentage = 0.70;
                    heightPercentage = 0.90;
                }

                var dm = Resources.DisplayMetrics;

                var width = (int)(dm.WidthPixels * widthPercentage);
                var height = (int)(dm.HeightPixels * heightPercentage);

                ResizeDialog(width, height);

            }
            else
            {
                EditWidthForSamsungTab365(550);
                SetDefaultHeight();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // set focus to root layout that products with edit fields have no auto focus
            _rootLayout.RequestFocus();
        }

        public bool ShowDialog()
        {
            return ShowDialog(() => ViewModel.Result);
        }

        public void SetTitle(string title)
        {
            ViewModel.DialogTitle = title;
        }

        public void SetQuantityVisible(bool quantityVisible)
        {
            ViewModel.QuantityVisible = quantityVisible;
        }

        public void AddFields(List<ProductWithEditableDataFields> productWithAdditionalFields)
        {
            // Products are appended, so calling AddFields twice keeps both batches.
            ViewModel.Products.AddRange(productWithAdditionalFields);
        }
    }
}
