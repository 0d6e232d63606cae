/*
 * Loads a drawable for an int key through a table of resource ids supplied at construction; a key
 * missing from the table produces null.
 */
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DortaRia.Droid.Converter
{
    public class DictionaryIntToDrawableConverter : MvxValueConverter<Int32, Drawable>
    {
        /// <summary>
        /// The caller's dictionary is stored by reference, so entries changed after construction
        /// affect later conversions.
        /// </summary>
        private Dictionary<Int32, Int32> _dictionary;

        public DictionaryIntToDrawableConverter(Dictionary<Int32, Int32> dictionary)
        {
            _dictionary = dictionary;
        }

        protected override Drawable Convert(Int32 value, Type targetType, object parameter, CultureInfo culture)
        {
            Drawable result = null;

            Int32 resId;
            if (_dictionary.TryGetValue(value, out resId))
            {
                result = ContextCompat.GetDrawable(Android.App.Application.Context, resId);
            }
            return result;
        }
    }
}
