/*
 * Shows a non-cancelable message box with one or two buttons and returns the view model's
 * DialogResult. SetContent must run before showing: it sets the title, message and button texts
 * and decides Show2Buttons, which OnCreateDialog reads to choose between the one-button and
 * two-button layout. The view model closes the dialog through CloseDialogAction, set to Dispose in
 * the constructor. ShowDialog logs the message and result after the base show returns.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Forms;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    /// <summary>
    /// A Messageboxdialog with 1 or 2 buttons(yes,no)
    /// </summary>
    public class MessageBoxDialog : DialogFragmentBase<DialogResult>, IMessageBoxDialog
    {
        public new IMessageBoxDialogViewModel ViewModel
        {
            get { return (IMessageBoxDialogViewModel) base.ViewModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MessageBoxDialog()
            : base()
        {
            base.ViewModel = (IMvxViewModel)UI.Resolve<IMessageBoxDialogViewModel>();
            // Lets the view model close the fragment itself, since this class wires no button
            // handlers.
            ViewModel.CloseDialogAction = Dispose;
        }

        /// <summary>
        /// Create the Dialog.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View dialogView = this.BindingInflate(ViewModel.Show2Buttons
                ? Resource.Layout.MessageBoxDialog2ButtonsLayout
                : Resource.Layout.MessageBoxDialog1ButtonLayout,
                null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(dialogView);
            var dialog = builder.Create();
            // Outside taps are blocked on the AlertDialog too, in addition to Cancelable on the
            // fragment.
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        public void SetContent(string title, string message, MessageBoxButtons buttons, string button1Text = null, string button2Text = null)
        {
            ViewModel.Title = title;
            ViewModel.Message = message;
            SetMessageBoxButtons(buttons);

            // Custom button texts are applied after SetMessageBoxButtons so they replace its
            // defaults; null or empty keeps the default text.
            if (!string.IsNullOrEmpty(button1Text))
            {
                ViewModel.Button1Text = button1Text;
            }

            if (!string.IsNullOrEmpty(button2Text))
            {
                ViewModel.Button2Text = button2Text;
            }
        }

        private void SetMessageBoxButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                // All three of these cases get the same two Yes/No buttons; none gets a third
                // button.
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                case MessageBoxButtons.ScanDiskCancel:
                    //Show "Yes" and "No" buttons.
                    ViewModel.Button1Text = Dortaria.TextMessage.TextMsgNg.MessageBoxDialog_Yes;
                    ViewModel.Button2Text = Dortaria.TextMessage.TextMsgNg.MessageBoxDialog_No;
                    ViewModel.Show2Buttons = true;
                    break;
                case MessageBoxButtons.OK:
                    //Show only "Ok" button
                    ViewModel.Button1Text = Dortaria.TextMessage.TextMsgNg.MessageBoxDialog_Ok;
                    ViewModel.Show2Buttons = false;
                    break;
                // Any value other than the four listed throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(buttons));
            }
        }

        /// <summary>
        /// Hides the base ShowDialog to return DialogResult. The result is read from the view model
        /// only after base.ShowDialog returns, then logged as a Dialog event with the message text.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            base.ShowDialog();

            var dialogCloseProperties = GetDialogEventProperties();
            dialogCloseProperties.Add("Message", ViewModel.Message);
            dialogCloseProperties.Add("Result", ViewModel.Result.ToString());
            Log.Event("MessageBoxDialogResult", dialogCloseProperties, LogCategory.Dialog);

            return ViewModel.Result;
        }
    }
}
