/*
 * Colours a data field's icon by its DataFieldIconColor: the colour resource is read from the
 * application context and handed to the MvvmCross colour plugin as a System.Drawing.Color.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    public class DataFieldIconColorValueConverter : MvxColorValueConverter<DataFieldIconColor>
    {
        protected override Color Convert(DataFieldIconColor value, Object parameter, CultureInfo culture)
        {
            return Color.FromArgb(ContextCompat.GetColor(Android.App.Application.Context, GetResourceId(value)));
        }

        /// <summary>
        /// Each of the three driver states has its own colour; any other value, including enum
        /// members not listed here, falls back to green.
        /// </summary>
        private int GetResourceId(DataFieldIconColor state)
        {
            switch (state)
            {
                case DataFieldIconColor.DriverPositive:
                    return Resource.Color.lightgreen;
                case DataFieldIconColor.DriverNegative:
                    return Resource.Color.checkred;
                case DataFieldIconColor.DriverContarcted:
                    return Resource.Color.checklightred;
                default:
                    return Resource.Color.green;
            }
        }
    }
}
