/*
 * Colours a cash balance by its visual type: each CashBalanceVisualType maps to a colour resource,
 * which is read from the application context and returned as a System.Drawing.Color for the
 * MvvmCross colour plugin.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross.Plugin.Color;
using DortaRia.Core.ViewContracts.Data;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    public class
        CashBalanceVisualTypeToColorValueConverter : MvxColorValueConverter<CashBalanceVisualType>
    {
        protected override Color Convert(CashBalanceVisualType value, Object parameter,
            CultureInfo culture)
        {
            return Color.FromArgb(ContextCompat.GetColor(Android.App.Application.Context,
                GetResourceId(value)));
        }


        private int GetResourceId(CashBalanceVisualType state)
        {
            switch (state)
            {
                case CashBalanceVisualType.Positive:
                    return Resource.Color.edittext_red_border;
                case CashBalanceVisualType.Negative:
                    return Resource.Color.green;
                // Every other value of the enum, including members added later, falls back to the
                // orange action-bar colour.
                default:
                    return Resource.Color.orangeactionbarbg;
            }
        }
    }
}
