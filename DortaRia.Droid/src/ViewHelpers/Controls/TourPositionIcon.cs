/*
 * Shows a tour position as a centred letter on a coloured badge. Setting Config rebuilds the text,
 * badge colour, enabled state and transparency in one step, and the nested ConfigBinding lets
 * MvvmCross set Config from a view model.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.ViewHelpers.Controls
{
    /// <summary>
    /// Icon of a tour position: its letter on a badge in the position's colour, dimmed while the
    /// position is disabled.
    /// </summary>
    public class TourPositionIcon : TextView
    {
        private ITourPositionIconConfig _config;

        public TourPositionIcon(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Gravity = GravityFlags.Center;
        }

        public ITourPositionIconConfig Config
        {
            get => _config;
            set
            {
                _config = value;
                Text = value?.Letter ?? string.Empty;
                // Every set makes a new badge. With a null config the badge gets no colour, so the
                // icon has an unfilled background.
                var badge = new GradientDrawable();
                if (value != null)
                {
                    // Android's Color takes red, green, blue and alpha in that order, each from 0
                    // to 255.
                    badge.SetColor(new Android.Graphics.Color(value.Color.R, value.Color.G, value.Color.B, value.Color.A));
                }
                Background = badge;
                Enabled = value?.Enabled ?? true;
                // Read back from Enabled: a null config counts as enabled and stays fully opaque,
                // and a disabled position is drawn at half opacity.
                Alpha = Enabled ? 1f : 0.5f;
                Invalidate();
            }
        }

        /// <summary>
        /// One-way binding of the icon's configuration, for TourPositionIcon and its subclasses.
        /// </summary>
        public class ConfigBinding : MvxAndroidTargetBinding
        {
            public ConfigBinding(TourPositionIcon target) : base(target) { }

            public override Type TargetValueType => typeof(ITourPositionIconConfig);

            public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

            protected override void SetValueImpl(object target, object value)
            {
                ((TourPositionIcon)target).Config = value as ITourPositionIconConfig;
            }
        }
    }
}
