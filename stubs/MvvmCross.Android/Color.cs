// Stands in for the Android part of MvvmCross 8's color plugin: System.Drawing colors (what the app's color
// converters give) as Android colors, and the TextColor and BackgroundColor bindings; written from the app's calls.
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using AndroidColor = global::Android.Graphics.Color;

namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public class MvxAndroidColor : IMvxNativeColor
    {
        public object ToNative(System.Drawing.Color color) => color.ToNativeColor();
    }

    public static class MvxColorExtensions
    {
        public static AndroidColor ToNativeColor(this System.Drawing.Color color) => new AndroidColor(color.R, color.G, color.B, color.A);

        /// <summary>An Android color, a System.Drawing color or an ARGB int as an Android color (null is transparent).</summary>
        internal static AndroidColor ToNativeColor(object value) => value switch
        {
            AndroidColor native => native,
            System.Drawing.Color color => color.ToNativeColor(),
            int argb => new AndroidColor(argb),
            _ => new AndroidColor(0)
        };
    }

    public static class MvxColorBindings
    {
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextColor", v => new ColorBinding(v, (t, c) => ((TextView)t).SetTextColor(c))));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("BackgroundColor", v => new ColorBinding(v, (t, c) => ((View)t).SetBackgroundColor(c))));
        }

        private sealed class ColorBinding : MvxAndroidTargetBinding
        {
            private readonly Action<object, AndroidColor> _apply;

            public ColorBinding(object target, Action<object, AndroidColor> apply) : base(target)
            {
                _apply = apply;
            }

            public override Type TargetValueType => typeof(AndroidColor);

            protected override void SetValueImpl(object target, object value) => _apply(target, MvxColorExtensions.ToNativeColor(value));
        }
    }
}
