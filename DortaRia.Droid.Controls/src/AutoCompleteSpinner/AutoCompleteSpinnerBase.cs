/*
 * Shared base for the drop-down text fields. It adds helpers that show and hide the soft keyboard
 * for this view, and it lets the drop-down filter at any text length, including none.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Java.Lang;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Localization;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.Views;

namespace DortaRia.Droid.Controls.AutoCompleteSpinner {
    public abstract class AutoCompleteSpinnerBase : MvxAutoCompleteTextView {
        protected AutoCompleteSpinnerBase (Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AutoCompleteSpinnerBase (Context context, IAttributeSet attrs, MvxFilteringAdapter adapter) : base(context,
            attrs, adapter) { }

        /// <summary>
        /// The Xamarin runtime uses this when it wraps an existing Java instance.
        /// </summary>
        protected AutoCompleteSpinnerBase (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected void HideKeyboard () {
            var inputMethodManager = (InputMethodManager) Context.GetSystemService(Context.InputMethodService);
            // The view's window token tells the input method which window's keyboard to hide.
            inputMethodManager.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
        }

        protected void ShowKeyboard () {
            var inputMethodManager = (InputMethodManager) Context.GetSystemService(Context.InputMethodService);
            inputMethodManager.ShowSoftInput(this, ShowFlags.Implicit);
        }

        /// <summary>
        /// Returning true lets filtering, and so the drop-down, start even with empty text;
        /// QuantityAdjustmentSpinner overrides this to return false.
        /// </summary>
        public override bool EnoughToFilter () => true;
    }
}
