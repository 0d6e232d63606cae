/*
 * Shows a signature pad with OK and Cancel buttons and hands back what the view model holds once
 * it closes. The constructor resolves the view model and gives it a callback for the signer-name
 * title. OnCreateDialog inflates the bound layout and makes both buttons close the dialog.
 * ShowDialog waits for the close and then reads the view model only if OK was pressed. The
 * Initialize overloads forward their settings to the view model.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core;
using DortaRia.Core.Ui;
using static DortaRia.Core.UI;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Droid.Controls.Controls;
using DortaRia.Droid.ViewHelpers;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// Returns the signature bytes, an optional signer name and whether OK was pressed.
    /// </summary>
    public class SignatureDialog : DialogFragmentBase<byte[]>, ISignatureDialog
    {
        private bool _okPressed;

        public new ISignatureDialogViewModel ViewModel
        {
            get => (ISignatureDialogViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        public SignatureDialog()
        {
            ViewModel = UI.Resolve<ISignatureDialogViewModel>();
            // A lambda, so the title is looked up in whichever activity is on top when the view
            // model asks, not at construction.
            ViewModel.GetRequiredNameTitle = () => AndroidUI.GetTopActivity().Resources.GetString(Resource.String.Signature_receiver);
        }

        /// <inheritdoc />
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Not cancelable, so back or an outside tap cannot close it; only the two buttons end
            // it.
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.SignatureDialogLayout, null);

            var btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            var btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);

            btnOk.Click += (a, b) =>
            {
                // Only OK sets this flag, so cancel gives (null, null, false).
                _okPressed = true;
                DisposeDialog();
            };
            // Cancel leaves _okPressed false, so ShowDialog drops any signature drawn so far.
            btnCancel.Click += (a, b) => { DisposeDialog(); };

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            var alertDialog = builder.Create();

            return alertDialog;
        }
        /// <inheritdoc />
        public (byte[] data, string uri, bool sendViaEmail) ShowDialog()
        {
            // Blocks until the dialog is closed, so the flag and view model values read next are
            // final.
            base.ShowDialog();

            // The third element is the OK flag itself, so it is true whenever the view model
            // values are returned.
            return _okPressed ? (ViewModel.Signature, ViewModel.SignatureName, _okPressed) : (null, null, false);
        }

        /// <inheritdoc />
        public void Initialize(int minPixelSignature)
            => Initialize(null, minPixelSignature, false, null);

        /// <inheritdoc />
        public void Initialize(IEnumerable<string> additionalInfos, int minPixelSignature, bool enterName, string defaultName)
            => ViewModel.Initialize(additionalInfos, minPixelSignature, enterName, defaultName);
    }
}
