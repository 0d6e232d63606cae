/*
 * A numeric field with a drop-down of suggested quantities. Touches on the right drawable open the
 * list and hide the keyboard, and touches elsewhere close the list and open the keyboard. Input is
 * limited to MaxDecimalPlaces decimals, and a typed '.' is turned into the current culture's
 * separator. Picking an item keeps only one captured part of its text. New adapter data, text
 * changes and item picks all recompute the drop-down width from the widest item.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.Views;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Java.Lang;
using DortaRia.Droid.Controls.Utils;

namespace DortaRia.Droid.Controls.AutoCompleteSpinner {
    public class QuantityAdjustmentSpinner : AutoCompleteSpinnerBase {
        /// <summary>
        /// These flags are set only by this control's own calls and are not read back from the
        /// system.
        /// </summary>
        private bool _dropDownVisible;
        private bool _keyboardVisible;
        private int _maxDecimalPlaces;

        public int MaxDecimalPlaces {
            get => _maxDecimalPlaces;
            // Zero or less gives a signed integer keyboard, and above zero adds the decimal flag.
            // SetFilters replaces every existing input filter with the single decimal filter.
            set {
                _maxDecimalPlaces = value;
                InputType = _maxDecimalPlaces > 0
                    ? InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned
                    : InputTypes.ClassNumber | InputTypes.NumberFlagSigned;

                SetFilters(new IInputFilter[] { new DecimalTextInputFilter(_maxDecimalPlaces) });
            }
        }

        public QuantityAdjustmentSpinner (Context context, IAttributeSet attrs) : this(context, attrs, new AutoCompleteSpinnerAdapter(context)) { }

        public QuantityAdjustmentSpinner (Context context, IAttributeSet attrs,
            AutoCompleteSpinnerAdapter adapter) : base(context, attrs, adapter) {
            // Hooking the adapter here makes every NotifyDataSetChanged recompute the drop-down
            // width.
            adapter.ItemsSourceChanged = OnItemsSourceChanged;
        }

        public override bool OnTouchEvent (MotionEvent e) {

            if (e.Action == MotionEventActions.Up) {
                var drawables = GetCompoundDrawables();
                // Without a right drawable the threshold stays 0, so every release opens the list.
                // With width 300 and drawable bounds ending at 48, releases at x >= 252 open the
                // list and releases left of that open the keyboard.
                var rightEdgePosition = 0;
                if (drawables.Length >= 3) {
                    if (drawables[2]?.Bounds != null) {
                        rightEdgePosition = Width - drawables[2].Bounds.Right;
                    }
                }
                if (e.GetX() >= rightEdgePosition) {
                    if (_keyboardVisible) {
                        HideKeyboard();
                        _keyboardVisible = false;
                    }
                    ShowDropDown();
                    _dropDownVisible = true;
                }
                else {
                    if (_dropDownVisible) {
                        DismissDropDown();
                        _dropDownVisible = false;
                    }
                    RequestFocus();
                    ShowKeyboard();
                    _keyboardVisible = true;
                }
            }

            return base.OnTouchEvent(e);
        }

        protected override void OnTextChanged (ICharSequence text, int start, int lengthBefore, int lengthAfter) {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
            if (!IsPerformingCompletion) {
                // The cursor moves to an offset equal to the first match's length, and then the
                // drop-down width is refreshed.
                var match = Regex.Match(Text, EditTextRegexPatterns.DecimalDigits);
                if (match.Success) {
                    SetSelection(match.Length);
                    if (Adapter != null) {
                        OnItemsSourceChanged();
                    }
                }
            }

            // The invariant separator is '.', so under a culture that uses ',' the typed "1.5"
            // becomes "1,5". The replacement keeps the length, so the saved selection stays valid.
            // Re-entering this method then finds no '.' and stops.
            if (text.Length() > 0
                && CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0] != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]
                && text.ToString().Contains(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0])) {
                var selectionEnd = SelectionEnd;
                Text = text.ToString()
                    .Replace(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0], CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
                SetSelection(selectionEnd);
            }
        }

        protected override void OnItemClick (int position) {
            base.OnItemClick(position);
            // Clearing focus makes OnFocusChanged hide the keyboard.
            ClearFocus();

            if (!IsPerformingCompletion) {
                // Group 1 of the first match replaces the chosen item's text, so only that
                // captured part stays in the field.
                var match = Regex.Match(Text, EditTextRegexPatterns.DecimalDigitsWithUnitAndTitle);
                if (match.Success && match.Groups.Count >= 2) {
                    Text = match.Groups[1].ToString();
                }

                if (Adapter != null) {
                    OnItemsSourceChanged();
                }
            }
        }

        /// <summary>
        /// Each item's ToString is measured at the view's text size, and DropDownWidth becomes the
        /// widest plus 65 dp. For example, a widest item of 200 px at density 2 gives 330 px. A
        /// null or empty source, or one holding only empty strings, leaves the width unchanged.
        /// </summary>
        public void OnItemsSourceChanged () {
            if (ItemsSource != null) {
                var textPaint = new TextPaint {
                    TextSize = TextSize
                };

                var maxWidth = 0.0f;
                foreach (var item in ItemsSource) {
                    var itemWidth = textPaint.MeasureText(item.ToString());
                    if (itemWidth > maxWidth) {
                        maxWidth = itemWidth;
                    }
                }

                if (maxWidth > 0.0f) {
                    DropDownWidth = (int) (maxWidth + 65 * Resources.DisplayMetrics.Density); // 65dp
                }
            }
        }

        public override bool OnKeyUp (Keycode keyCode, KeyEvent e) {
            // The key still goes on to the base handler after the keyboard is hidden and focus is
            // cleared.
            if (keyCode == Keycode.Enter || keyCode == Keycode.DpadCenter) {
                HideKeyboard();
                ClearFocus();
            }

            return base.OnKeyUp(keyCode, e);
        }

        protected override void OnFocusChanged (bool gainFocus, FocusSearchDirection direction,
            Rect previouslyFocusedRect) {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            if (!gainFocus) {
                HideKeyboard();
            }
        }

        // we want to show all items, otherwise it might confuse user with empty list
        public override bool EnoughToFilter () => false;
    }
}
