/*
 * Extends the tour position icon with a flag that, when set, draws a red diagonal stroke over the
 * finished icon; setting the flag through its property or through the nested binding triggers a
 * redraw.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.ViewHelpers.Controls
{
    /// <summary>
    /// Customer icon of a receipt: the tour position icon, struck through while the customer is
    /// blocked.
    /// </summary>
    public class ReceiptCustomerIcon : TourPositionIcon
    {
        private bool _blockedIconVisible;

        /// <summary>
        /// Android calls the context-and-attributes constructor when it inflates the view from a
        /// layout.
        /// </summary>
        public ReceiptCustomerIcon(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool BlockedIconVisible
        {
            get => _blockedIconVisible;
            set
            {
                _blockedIconVisible = value;
                Invalidate();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (BlockedIconVisible)
            {
                // Runs from bottom-left to top-right after the base drawing, so it lies over the
                // badge; the stroke is 3 dp wide, for example 6 px at density 2.
                canvas.DrawLine(0, Height, Width, 0, new Paint { Color = Color.Red, StrokeWidth = 3 * Resources.DisplayMetrics.Density });
            }
        }

        /// <summary>
        /// One-way binding of whether the blocked mark is shown.
        /// </summary>
        public class BlockedIconBinding : MvxAndroidTargetBinding
        {
            public BlockedIconBinding(ReceiptCustomerIcon target) : base(target) { }

            public override Type TargetValueType => typeof(bool);

            public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

            /// <summary>
            /// A null value or any value that is not a bool hides the mark.
            /// </summary>
            protected override void SetValueImpl(object target, object value)
            {
                ((ReceiptCustomerIcon)target).BlockedIconVisible = value is bool visible && visible;
            }
        }
    }
}
