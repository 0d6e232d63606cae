/*
 * Shows a register selection prompt that cannot be cancelled and turns the driver's answer into an
 * MsSendInfo. Callers must call Initialize first, because it prepares the view model and sets
 * IsInitialized; without it, ShowDialog returns null. If gravity drop is not offered, auto-answer
 * is requested and yes is enabled, no prompt is shown and the result is built at once, as if yes
 * had been pressed. Otherwise each button handler records its choice in a flag and closes the
 * dialog, and DialogResult reads those flags together with the view model's selection.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using DortaRia.Core.Messsystem;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.Base;
using DortaRia.Droid.Utils.NfcScanning;
using DortaRia.Core.ViewContracts;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Message;

namespace DortaRia.Droid.Dialogs
{
    public class RegisterSelectionDialog : DialogFragmentBase<MsSendInfo>, IRegisterSelectionDialog
    {
        /// <summary>
        /// Set by the yes button or by the auto-answer path in ShowDialog, and reported as SendNow.
        /// </summary>
        private bool _wasYesPressed;
        private bool _wasGravityDropPressed;

        public new IRegisterSelectionDialogViewModel ViewModel
        {
            get => (IRegisterSelectionDialogViewModel) base.ViewModel;

            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Built anew on each read. A single register is always included, whatever its IsSelected
        /// state; with three registers of which two are ticked, Registers holds those two.
        /// Automatic mode counts only while its option is visible.
        /// </summary>
        private MsSendInfo DialogResult => new MsSendInfo()
        {
            Registers = ViewModel.RegisterCollection.Count == 1
                ? ViewModel.RegisterCollection.Select(it => it.Item).ToList()
                : ViewModel.RegisterCollection
                    .Where(it => it.IsSelected)
                    .Select(it => it.Item)
                    .ToList(),
            SendNow = _wasYesPressed,
            UseGravityDrop = _wasGravityDropPressed,
            UseAutomaticMode = ViewModel.IsAutoModeVisible && ViewModel.IsAutoModeSelected
        };


        public RegisterSelectionDialog()
        {
            ViewModel = UI.Resolve<IRegisterSelectionDialogViewModel>();
        }

        /// <inheritdoc />
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The dialog can only be left through one of its three buttons.
            Cancelable = false;
            this.EnsureBindingContextIsSet();

            var view = this.BindingInflate(Resource.Layout.RegisterSelectionLayout, null);

            var btnYes = view.FindViewById<Button>(Resource.Id.btnYes);
            var btnGravity = view.FindViewById<Button>(Resource.Id.btnGravity);
            var btnNo = view.FindViewById<Button>(Resource.Id.btnNo);

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            var alertDialog = builder.Create();

            //Set the text of the yes button to the metered text when gravity drop is offered
            if (ViewModel.IsGravityDropVisible)
            {
                btnYes.Text = Resources.GetText(Resource.String.Register_dialog_metered);
            }

            btnYes.Click += (a, b) =>
            {
                _wasYesPressed = true;
                DisposeDialog();
            };


            btnGravity.Click += (a, b) =>
            {
                _wasGravityDropPressed = true;
                DisposeDialog();
            };

            // No leaves both flags false, so the result has SendNow and UseGravityDrop false but
            // still carries the selected registers.
            btnNo.Click += (a, b) => { DisposeDialog(); };

            return alertDialog;
        }

        /// <inheritdoc />
        public override void OnStart()
        {
            base.OnStart();

            EditWidthForSamsungTab365(550);
        }

        public void Initialize(
            MessageID titleMsgId,
            bool alwaysAutoPrint,
            ZKonditionenKondi? paymentConditionDefault,
            bool autoAnswerYesIfPossible)
        {
            ViewModel.SetMessage(titleMsgId);
            ViewModel.AutoAnswerYesIfPossible = autoAnswerYesIfPossible;

            // Payment is set up only when a default payment condition is given, so alwaysAutoPrint
            // has an effect only in that case.
            if (paymentConditionDefault != null)
            {
                ViewModel.InitPayment((ZKonditionenKondi) paymentConditionDefault, alwaysAutoPrint);
            }

            IsInitialized = true;
        }

        public new MsSendInfo ShowDialog()
        {
            // A null result means Initialize was never called.
            if (!IsInitialized)
                return null;

            // Only feasible answer -> Don't bother the driver
            if (!ViewModel.IsGravityDropVisible && ViewModel.AutoAnswerYesIfPossible && ViewModel.IsYesEnabled)
            {
                // The flag is set so that DialogResult reports SendNow as true, just as if yes had
                // been pressed.
                _wasYesPressed = true;
                return DialogResult;
            }

            // The lambda is not evaluated here, so the result built later reflects whichever
            // button flags were set while the dialog was shown.
            return ShowDialog(() => DialogResult);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            ViewModel.Dispose();
            base.Dispose();
        }
    }
}
