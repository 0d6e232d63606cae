// Stands in for MvvmCross 8 core: value converters and their registry, and the color plugin's converter base,
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using MvvmCross.Base;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public static class MvxBindingConstant
    {
        /// <summary>Returned by a converter that has no value to give; the binding then uses its fallback value.</summary>
        public static readonly object UnsetValue = new object();
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value;
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }

    /// <summary>Typed converter: a value that is not a TFrom (or TTo going back) gives UnsetValue.</summary>
    public abstract class MvxValueConverter<TFrom, TTo> : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => TryCast(value, out TFrom from) ? Convert(from, targetType, parameter, culture) : MvxBindingConstant.UnsetValue;

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => TryCast(value, out TTo to) ? ConvertBack(to, targetType, parameter, culture) : MvxBindingConstant.UnsetValue;

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        private static bool TryCast<T>(object value, out T result)
        {
            if (value is T typed)
            {
                result = typed;
                return true;
            }
            result = default;
            return value == null && default(T) == null;
        }
    }

    public interface IMvxValueConverterRegistry : IMvxNamedInstanceRegistry<IMvxValueConverter>
    {
        /// <summary>The converter stored under the name, or null.</summary>
        IMvxValueConverter Find(string name);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter instance)
        {
            lock (_converters)
                _converters[name] = instance;
        }

        public IMvxValueConverter Find(string name)
        {
            lock (_converters)
                return name != null && _converters.TryGetValue(name, out var converter) ? converter : null;
        }
    }
}

namespace MvvmCross.Plugin.Color
{
    using MvvmCross.Converters;

    /// <summary>Turns a System.Drawing.Color into the platform's color; the platform half registers one.</summary>
    public interface IMvxNativeColor
    {
        object ToNative(System.Drawing.Color color);
    }

    /// <summary>
    /// Converts a T to a color. The result is the platform color when an IMvxNativeColor is registered, otherwise
    /// the System.Drawing.Color itself.
    /// </summary>
    public abstract class MvxColorValueConverter<T> : MvxValueConverter
    {
        protected abstract System.Drawing.Color Convert(T value, object parameter, CultureInfo culture);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is T) && !(value == null && default(T) == null))
                return MvxBindingConstant.UnsetValue;
            var color = Convert((T)value, parameter, culture);
            return Mvx.IoCProvider.TryResolve<IMvxNativeColor>(out var native) ? native.ToNative(color) : color;
        }
    }
}
