/*
 * Shows a non-cancelable dialog for editing one e-mail address and returns it together with the
 * view model's send-email flag. Initialize stores the title, the start text and two status
 * messages, and OnCreateDialog reads them. Validation reruns on every text edit and on every
 * send-email toggle. _text is shared by the TextChanged handler and the result lambda in
 * ShowDialog, and _okPressed decides whether that lambda yields the text or null.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Text;
using Android.Content;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Droid.Dialogs
{
    public class EditEmailDialog : DialogFragmentBase<string>, IEditEmailDialog
    {
        // Fields
        private int _maxLength = 50;

        private bool _okPressed;
        private string _title;
        private string _text;
        private string _requiredMessage;
        private string _validationMessage;


        public new IEditEmailDialogViewModel ViewModel
        {
            get { return (IEditEmailDialogViewModel)base.ViewModel; }
            set { base.ViewModel = (IMvxViewModel)value; }
        }

        // Constructors
        public EditEmailDialog()
        {
            ViewModel = UI.Resolve<IEditEmailDialogViewModel>();
        }

        // Overrides
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            this.EnsureBindingContextIsSet();
            View v = this.BindingInflate(Resource.Layout.EditEmailDialogLayout, null);

            TextView dialogTitle = v.FindViewById<TextView>(Resource.Id.dialogTitle);
            dialogTitle.Text = _title;

            var etText = v.FindViewById<EditText>(Resource.Id.etText);
            etText.Text = _text;
            etText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(_maxLength) });

            Button btnOk = v.FindViewById<Button>(Resource.Id.btnOk);
            Button btnWarning = v.FindViewById<Button>(Resource.Id.warningIcon);

            // Validates once before any edit so IsValid matches the start text from Initialize,
            // even if the user never types.
            Validate(etText.Text);

            // Toggling send-email changes whether an empty address is allowed, so the current text
            // is checked again.
            ViewModel.SendEmailSelectionChanged = () =>
            {
                Validate(_text);
            };

            etText.TextChanged += (object sender, TextChangedEventArgs args) =>
            {
                _text = etText.Text;
                Validate(etText.Text);
            };

            btnOk.Click += (object sender, EventArgs args) =>
            {
                _okPressed = true;
                DisposeDialog();
            };

            btnWarning.Click += (object sender, EventArgs args) =>
            {
                // The warning text depends on why the input fails: an empty address while
                // send-email is on gets the required message, and anything else gets the
                // validation message.
                if (ViewModel.IsSendEmailSelected && string.IsNullOrWhiteSpace(_text))
                {
                    UI.Resolve<IStatusBarNotify>().SetStatusText(_requiredMessage);
                }
                else
                {
                    UI.Resolve<IStatusBarNotify>().SetStatusText(_validationMessage);
                }
            };

            AlertDialog.Builder builder = new AlertDialog.Builder((Context)Activity);
            builder.SetView(v);

            return builder.Create();
        }

        /// <summary>
        /// Empty or whitespace input is valid only when send-email is off; otherwise the Android
        /// e-mail pattern must match the whole string. For example, "" sets IsValid to false with
        /// send-email selected and to true without it.
        /// </summary>
        private void Validate(string etText)
        {
            ViewModel.IsValid = string.IsNullOrWhiteSpace(etText) ? !ViewModel.IsSendEmailSelected : IsValidEmail(etText);
        }

        public bool IsValidEmail(string email)
        {
            return Android.Util.Patterns.EmailAddress.Matcher(email).Matches();
        }

        public void Initialize(string title, string startText = null, string requiredMessage = null, string validationMessage = null)
        {
            _title = title;
            _text = startText;
            _requiredMessage = requiredMessage;
            _validationMessage = validationMessage;
        }

        public (string eMailAddress, bool sendEmail) ShowDialog()
        {
            string newText = ShowDialog(() =>
            {
                if (!_okPressed)
                {
                    return null;
                }

                return string.IsNullOrEmpty(_text) ? _text : _text.Trim();
            });

            return (newText, ViewModel.IsSendEmailSelected);
        }
        
        public override void Dispose()
        {
            ((IDisposable)ViewModel).Dispose();
            base.Dispose();
        }
    }
}
