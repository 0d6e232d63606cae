/*
 * Drives an EditText's focus and soft keyboard from a bool. True focuses the field, selects its
 * text and shows the keyboard after a 100 ms delay; false hides the keyboard and clears focus at
 * once. Null values are ignored and other types throw.
 */
using System;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Controls.Bindings {
    public class EditTextInputFocusedBinding : MvxAndroidTargetBinding {
        public EditTextInputFocusedBinding (object target) : base(target) { }

        public override Type TargetValueType => typeof(bool);

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            var editText = (EditText) target;

            if (!(value is bool)) {
                throw new ArgumentException("EditTextInputFocusedBinding: value must be bool!");
            }

            var imm = (InputMethodManager) editText.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
            var hasFocus = (bool) value;

            if (hasFocus) {
                // The focus work is posted with a delay, and any exception inside it is logged
                // rather than thrown.
                editText.PostDelayed(() => {
                    {
                        try {
                            editText.RequestFocus();

                            // Checking if the editText contains minus, select all text except minus to avoid loss during editing.
                            if (editText.Text?.StartsWith("-") ?? false) {
                                editText.SetSelection(1, editText.Text.Length);
                            }
                            else {
                                editText.SelectAll();
                            }

                            imm.ShowSoftInput(editText, ShowFlags.Implicit);
                        }
                        catch (Exception e) {
                            Log.Error(e, "Error focusing EditText and showing keyboard is ignored.");
                        }
                    }
                }, 100);
            }
            else {
                // Unlike the true branch, this runs immediately with no delay.
                imm.HideSoftInputFromWindow(editText.WindowToken, 0);
                editText.ClearFocus();
            }
        }
    }
}
