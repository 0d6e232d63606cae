/*
 * A text field with a drop-down list. The list opens when the field gains focus or is clicked, and
 * releasing a touch over the right-side drawable clears the text; because filtering is empty,
 * typed text never narrows the list.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using Java.Lang;
using System;

namespace DortaRia.Droid.Controls.AutoCompleteSpinner {
    public class AutoCompleteSpinner : AutoCompleteSpinnerBase {

        /// <summary>
        /// When false, gaining focus leaves the list closed, but clicks still open it.
        /// </summary>
        public bool ShowDropDownWhenFocused { get; set; } = true;

        public AutoCompleteSpinner (Context context, IAttributeSet attrs) : base(context, attrs) { }

        public AutoCompleteSpinner (Context context, IAttributeSet attrs,
            MvxFilteringAdapter adapter) : base(context, attrs, adapter) { }

        protected override void OnFocusChanged (bool focused, [GeneratedEnum] FocusSearchDirection direction,
            Rect previouslyFocusedRect) {

            base.OnFocusChanged(focused, direction, previouslyFocusedRect);
            if (!focused || !ShowDropDownWhenFocused) {
                return;
            }

            // Any exception thrown while opening the list is swallowed, so a focus change never
            // fails because of it.
            try {
                ShowDropDown();
            }
            catch {
                // ignored
            }
        }

        public override bool PerformClick () {

            // show list on touch
            var result = base.PerformClick();
            ShowDropDown();

            return result;
        }
        public override bool OnTouchEvent (MotionEvent e) {
            // Index 2 of the compound drawables is the right one, and Right - Left is the view
            // width. With width 300, drawable width 40 and padding 8, a release at x >= 252 clears
            // the text.
            if (e.Action == MotionEventActions.Up && GetCompoundDrawables()[2] != null &&
                e.GetX() >= Right - Left - GetCompoundDrawables()[2].Bounds.Width() - CompoundDrawablePadding) {
                Text = "";
            }

            return base.OnTouchEvent(e);
        }

        protected override void PerformFiltering (ICharSequence text, int keyCode) { }

    }
}
