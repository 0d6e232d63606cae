// Stands in for Xamarin.Controls.SignaturePad's SignaturePadView: a view that records the strokes drawn on it.
// Points holds every stroke's points in order, strokes separated by PointF.Empty.
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace SignaturePad
{
    public class SignaturePadView : View
    {
        private readonly List<List<PointF>> _strokes = new List<List<PointF>>();
        private List<PointF> _currentStroke;

        public SignaturePadView(Context context) : base(context) { }
        public SignaturePadView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SignaturePadView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected SignaturePadView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>Raised when a stroke is finished.</summary>
        public event EventHandler StrokeCompleted;

        /// <summary>Raised when the pad is cleared.</summary>
        public event EventHandler Cleared;

        /// <summary>
        /// Colour and width are only stored here: this stub has no drawing code, so the strokes
        /// never appear on screen, unlike the library's pad, which paints each stroke in this
        /// colour and width.
        /// </summary>
        public Android.Graphics.Color StrokeColor { get; set; } = Android.Graphics.Color.Black;
        public float StrokeWidth { get; set; } = 2f;

        public bool IsBlank => _strokes.Count == 0;

        public PointF[] Points
        {
            get
            {
                var points = new List<PointF>();
                foreach (var stroke in _strokes)
                {
                    if (points.Count > 0) points.Add(PointF.Empty);
                    points.AddRange(stroke);
                }
                return points.ToArray();
            }
        }

        /// <summary>Replaces the strokes with the given points (strokes separated by PointF.Empty).</summary>
        public void LoadPoints(PointF[] points)
        {
            _strokes.Clear();
            List<PointF> stroke = null;
            foreach (var point in points ?? Array.Empty<PointF>())
            {
                if (point.IsEmpty)
                {
                    stroke = null;
                    continue;
                }
                if (stroke == null) _strokes.Add(stroke = new List<PointF>());
                stroke.Add(point);
            }
            Invalidate();
        }

        public void Clear()
        {
            _strokes.Clear();
            _currentStroke = null;
            Invalidate();
            Cleared?.Invoke(this, EventArgs.Empty);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled) return false;
            var point = new PointF(e.GetX(), e.GetY());
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    _currentStroke = new List<PointF> { point };
                    _strokes.Add(_currentStroke);
                    break;
                case MotionEventActions.Move when _currentStroke != null:
                    _currentStroke.Add(point);
                    break;
                case MotionEventActions.Up when _currentStroke != null:
                    _currentStroke.Add(point);
                    _currentStroke = null;
                    Invalidate();
                    StrokeCompleted?.Invoke(this, EventArgs.Empty);
                    break;
            }
            return true;
        }
    }
}
