/*
 * Turns a DataFieldIcon into the drawable resource id of its picture and leaves the loading to the
 * binding target.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.IoC;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    public class DataFieldIconToResourceValueConverter : MvxValueConverter<DataFieldIcon, int>
    {
        protected override int Convert(DataFieldIcon value, Type targetType, object parameter,
            CultureInfo culture)
        {
            switch (value)
            {
                case DataFieldIcon.TruckSearch:
                    return Resource.Drawable.load_status_truck;
                case DataFieldIcon.Driver:
                    return Resource.Drawable.login_man;
                // Icons without a picture return 0, an id Android never assigns to a resource.
                default:
                    return 0;
            }
        }
    }
}
