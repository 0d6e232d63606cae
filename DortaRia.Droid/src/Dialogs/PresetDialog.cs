/*
 * Asks for a preset quantity for an article and returns it as a nullable decimal. InitDialog must
 * run first, or ShowDialog returns null without showing anything. OK closes the dialog and keeps
 * whatever quantity the view model holds. Cancel clears the quantity to null before closing, so a
 * null result means cancelled or uninitialized.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;
using Android.App;
using Android.Content.Res;
using Orientation = Android.Content.Res.Orientation;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Droid.Dialogs
{
    public class PresetDialog : DialogFragmentBase<Decimal?>, IPresetDialog
    {
        public new IPresetDialogViewModel ViewModel
        {
            get => (IPresetDialogViewModel)base.ViewModel;
        }

        public PresetDialog()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IPresetDialogViewModel>();
        }

        public override void OnStart()
        {
            base.OnStart();

            if (Dialog != null)
            {
                // Only landscape is resized, and portrait keeps the default dialog size.
                if (Resources.Configuration.Orientation == Orientation.Landscape)
                {
                    int screenWidth = Resources.DisplayMetrics.WidthPixels;
                    // The width is truncated to whole pixels: a 1920 pixel wide screen gives
                    // (int)1267.2 = 1267 pixels, while the height wraps the content.
                    int dialogWidth = (int)(screenWidth * 0.66); // 2/3 of screen width
                    Dialog.Window.SetLayout(dialogWidth, WindowManagerLayoutParams.WrapContent);
                }
            }
        }

        public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            // Back presses and outside taps cannot dismiss the dialog, so closing goes through the
            // two button handlers below.
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.EditableFieldListDialog, null);
            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            AlertDialog dialog = builder.Create();
            btnOk.Click += BtnOk_Clicked;
            btnCancel.Click += BtnCancel_Clicked;

            return dialog;
        }

        public void InitDialog(Article product, Decimal? presetQuantity)
        {
            ViewModel.InitDialog(product, presetQuantity);
            IsInitialized = true;
        }

        public Decimal? ShowDialog()
        {
            if (!IsInitialized)
            {
                return null;
            }
            return ShowDialog(() => ViewModel.Quantity);
        }

        private void BtnOk_Clicked(object sender, EventArgs args)
        {
            DisposeDialog();
        }

        private void BtnCancel_Clicked(object sender, EventArgs args)
        {
            // Null is the cancel result that ShowDialog returns.
            ViewModel.Quantity = null;
            DisposeDialog();
        }
    }
}
