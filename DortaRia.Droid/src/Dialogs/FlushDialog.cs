/*
 * Shows a non-cancelable dialog for picking the From and To entries and returns the view model's
 * SpuelungsInfo. InitDialog must run first: it hands the article list and mode to the view model
 * and sets IsInitialized, without which ShowDialog returns null at once. OK stores the choice
 * through the view model and Cancel clears FlushInfo. The value read after the dialog closes is
 * therefore either the stored info or null.
 */
using System;
using System.Collections.Generic;
using DortaRia.Core;
using Android.Content.Res;
using Orientation = Android.Content.Res.Orientation;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.Messsystem;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class FlushDialog : DialogFragmentBase<SpuelungsInfo>, IFlushDialog
    {
        public new IFlushDialogViewModel ViewModel
        {
            get { return (IFlushDialogViewModel)base.ViewModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FlushDialog()
            : base()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IFlushDialogViewModel>();
        }

        public override void OnStart()
        {
            base.OnStart();

            // In landscape the window is widened to 66% of the screen width, truncated toward
            // zero; for example, 1280 pixels gives 844. Other orientations leave the window as it
            // is.
            if (Dialog != null && Resources.Configuration.Orientation == Orientation.Landscape)
            {
                int width = (int) (Resources.DisplayMetrics.WidthPixels * 0.66);
                Dialog.Window.SetLayout(width, ViewGroup.LayoutParams.WrapContent);
            }
            // Both combo boxes are flagged for the enlarged display on every start.
            ViewModel.From.EnlargeCombobox = true;
            ViewModel.To.EnlargeCombobox = true;
        }

        /// <summary>
        /// Android-Dialog erzeugen
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(Resource.Layout.EditableFieldListDialog, null);

            Button btnOk = dialogView.FindViewById<Button>(Resource.Id.btnOk);
            Button btnCancel = dialogView.FindViewById<Button>(Resource.Id.btnCancel);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(dialogView);
            AlertDialog dialog = builder.Create();

            btnOk.Click += (s, e) =>
            {
                ViewModel.Store();
                DisposeDialog();
            };

            btnCancel.Click += (s, e) =>
            {
                // Clearing FlushInfo makes the result lambda in ShowDialog return null for a
                // cancel.
                ViewModel.FlushInfo = null;
                DisposeDialog();
            };

            return dialog;
        }

        public void InitDialog(List<ArtikelDB.ArtInfo> selectList, SpuelMode mode)
        {
            ViewModel.InitDialog(selectList, mode);
            IsInitialized = true;
        }

        public SpuelungsInfo ShowDialog()
        {
            return IsInitialized ? ShowDialog(() => ViewModel.FlushInfo) : null;
        }

        /// <summary>
        /// Disposes the view model before the base fragment.
        /// </summary>
        public override void Dispose()
        {
            ((IDisposable)ViewModel).Dispose();
            base.Dispose();
        }
    }
}
