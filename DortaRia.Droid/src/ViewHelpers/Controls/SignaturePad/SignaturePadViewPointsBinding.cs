/*
 * Values come in through SetValueImpl, and OnPointsChanged sends them out, always as the pad's
 * whole point array; the event handlers are attached in SubscribeToEvents and detached in Dispose.
 */
using System;
using System.Drawing;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using SignaturePad;

namespace DortaRia.Droid.ViewHelpers.Controls.SignaturePad
{
    /// <summary>
    /// Two-way binding of the pad's strokes: a finished stroke or a clear reports the points to the
    /// view model, and points from the view model are loaded into the pad.
    /// </summary>
    public class SignaturePadViewPointsBinding : MvxAndroidTargetBinding
    {
        protected SignaturePadView SignaturePad => Target as SignaturePadView;

        public SignaturePadViewPointsBinding(SignaturePadView target) : base(target) { }

        public override Type TargetValueType => typeof(PointF[]);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            var pad = (SignaturePadView)target;
            var points = value as PointF[];
            // Null and an empty array both mean no signature. The pad is cleared only when it has
            // strokes: Cleared is hooked to OnPointsChanged, so a needless clear would send a
            // value back.
            if (points == null || points.Length == 0)
            {
                if (!pad.IsBlank) pad.Clear();
                return;
            }

            pad.LoadPoints(points);
        }

        public override void SubscribeToEvents()
        {
            SignaturePad.StrokeCompleted += OnPointsChanged;
            SignaturePad.Cleared += OnPointsChanged;
        }

        private void OnPointsChanged(object sender, EventArgs e)
        {
            FireValueChanged(SignaturePad.Points);
        }

        protected override void Dispose(bool isDisposing)
        {
            // SignaturePad can be null, and the check keeps Dispose from throwing when there is no
            // pad to unhook from.
            if (isDisposing && SignaturePad != null)
            {
                SignaturePad.StrokeCompleted -= OnPointsChanged;
                SignaturePad.Cleared -= OnPointsChanged;
            }

            base.Dispose(isDisposing);
        }
    }
}
