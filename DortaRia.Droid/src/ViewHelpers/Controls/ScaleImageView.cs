using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using DortaRia.Droid.ViewHelpers.Gestures;

namespace DortaRia.Droid.ViewHelpers.Controls
{
    /// <summary>
    /// Image view that zooms in on a double tap, pans while zoomed and reports horizontal swipes.
    /// At scale 1 the whole image fits the view.
    /// </summary>
    public class ScaleImageView : ImageView
    {
        private const float MaxScale = 3f;

        private readonly GestureDetector _gestureDetector;
        private float _scale = 1f;
        private float _translateX;
        private float _translateY;
        private float _lastX;
        private float _lastY;

        public event Action<SwipeDirection> OnSwipe;

        public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetScaleType(ScaleType.Matrix);
            _gestureDetector = new GestureDetector(context, new ScaleImageViewGestureDetector(this));
        }

        public bool IsScaled => _scale > 1f;

        public void RaiseOnSwipeEvent(SwipeDirection direction)
        {
            OnSwipe?.Invoke(direction);
        }

        /// <summary>
        /// Zooms to the largest scale keeping the given point in place, or back to the whole image
        /// when already zoomed.
        /// </summary>
        public void MaxZoomTo(int x, int y)
        {
            var factor = (IsScaled ? 1f : MaxScale) / _scale;
            _translateX = x - (x - _translateX) * factor;
            _translateY = y - (y - _translateY) * factor;
            _scale *= factor;
            ApplyMatrix();
        }

        /// <summary>
        /// Keeps the zoomed image covering the view, so no empty border is panned into sight.
        /// </summary>
        public void Cutting()
        {
            _translateX = Clamp(_translateX, Width);
            _translateY = Clamp(_translateY, Height);
            ApplyMatrix();
        }

        private float Clamp(float translate, int size)
        {
            var scaledSize = size * _scale;
            return scaledSize <= size ? (size - scaledSize) / 2 : Math.Clamp(translate, size - scaledSize, 0);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            _gestureDetector.OnTouchEvent(e);
            if (IsScaled && e.ActionMasked == MotionEventActions.Move)
            {
                _translateX += e.GetX() - _lastX;
                _translateY += e.GetY() - _lastY;
                Cutting();
            }

            _lastX = e.GetX();
            _lastY = e.GetY();
            return true;
        }

        private void ApplyMatrix()
        {
            var matrix = new Matrix();
            var drawable = Drawable;
            if (drawable != null && drawable.IntrinsicWidth > 0 && drawable.IntrinsicHeight > 0 && Width > 0 && Height > 0)
            {
                // Fits the whole image into the view, centred.
                var fit = Math.Min((float)Width / drawable.IntrinsicWidth, (float)Height / drawable.IntrinsicHeight);
                matrix.PostScale(fit, fit);
                matrix.PostTranslate((Width - drawable.IntrinsicWidth * fit) / 2, (Height - drawable.IntrinsicHeight * fit) / 2);
            }

            matrix.PostScale(_scale, _scale);
            matrix.PostTranslate(_translateX, _translateY);
            ImageMatrix = matrix;
            Invalidate();
        }
    }
}
