/*
 * Shows a non-cancelable dialog for editing one line of text and returns the trimmed text, or null
 * when the user cancels. Initialize must run first: it fills the title, start text, optional
 * length cap, mandatory flag and warning message that OnCreateDialog reads. Each text change
 * copies the input into Text and reruns MandatoryFunctionality, which gates the OK button. The OK
 * handler sets _okPressed, which the result lambda in ShowDialog checks.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Text;
using Android.Content;
using Android.Content.Res;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Forms;

namespace DortaRia.Droid.Dialogs
{
    public class EditTextDialog : DialogFragmentBase<string>, IEditTextDialog
    {
        private bool _okPressed;
        private string Title;
        private string Text;
        /// <summary>
        /// Zero means no length cap; Initialize maps a null maxLength to 0.
        /// </summary>
        private int _maxLength;
        private bool _isMandatory;
        private string ValidationMessage;

        // Constructors
        public EditTextDialog()
        {
            this.ViewModel = new MvxNullViewModel();
        }

        // Overrides

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;

            this.EnsureBindingContextIsSet();

            View view = this.BindingInflate(Resource.Layout.EditTextDialogLayout, null);

            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.dialogTitle);
            dialogTitle.Text = Title;
            
            EditText etText = view.FindViewById<EditText>(Resource.Id.etText);
            etText.Text = Text;
            
            // Only a positive cap adds a length filter; with 0 no filter is set.
            if (_maxLength > 0)
            {
                etText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(_maxLength) });
            }

            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            Button btnWarning = view.FindViewById<Button>(Resource.Id.warningIcon);

            // Runs before the first edit so a mandatory dialog opened with empty start text starts
            // with OK disabled.
            MandatoryFunctionality(etText.Text, btnOk, btnWarning);

            etText.TextChanged += (object sender, TextChangedEventArgs args) =>
            {
                Text = etText.Text;

                MandatoryFunctionality(etText.Text, btnOk, btnWarning);
            };

            btnOk.Click += (object sender, EventArgs args) => 
            {
                _okPressed = true;

                DisposeDialog();
            };

            // Cancel leaves _okPressed false, so ShowDialog returns null.
            btnCancel.Click += (object sender, EventArgs args) => 
            {
                DisposeDialog();
            };

            btnWarning.Click += (object sender, EventArgs args) =>
            {
                UI.Resolve<IStatusBarNotify>().SetStatusText(ValidationMessage);
            };

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            return builder.Create();
        }

        /// <summary>
        /// OK is disabled and the warning shown only when the field is mandatory and the input is
        /// null, empty or whitespace. Every other case enables OK and hides the warning with
        /// Invisible, which keeps its layout space.
        /// </summary>
        private void MandatoryFunctionality(string etText, Button btnOk, Button btnWarning)
        {
            if (_isMandatory)
            {
                if (string.IsNullOrWhiteSpace(etText))
                {
                    btnOk.Enabled = false;
                    btnWarning.Visibility = ViewStates.Visible;
                }
                else
                {
                    btnOk.Enabled = true;
                    btnWarning.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                btnOk.Enabled = true;
                btnWarning.Visibility = ViewStates.Invisible;
            }
        }

        public void Initialize(string title, string startText = null, int? maxLength = null, bool isMandatory = false, string validationMessage = null)
        {
            Title = title;
            Text = startText;
            _maxLength = maxLength ?? 0;
            _isMandatory = isMandatory;
            ValidationMessage = validationMessage;
        }

        /// <summary>
        /// Without OK the result is null; otherwise null or empty text passes through and other
        /// text is trimmed, so "  abc " becomes "abc" and whitespace-only text becomes an empty
        /// string.
        /// </summary>
        public string ShowDialog()
        {

            string newText = ShowDialog(() =>
            {
                if (!_okPressed)
                {
                    return null;
                }

                return string.IsNullOrEmpty(Text) ? Text : Text.Trim();
            });

            return newText;
        }
    }
}
