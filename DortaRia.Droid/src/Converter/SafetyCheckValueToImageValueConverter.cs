/*
 * Picks the safety-check icon drawable in the same decision order as the colour converter: grey
 * for unanswered, green for a confirmed check, otherwise yellow or red by state.
 */
using System;
using MvvmCross.Converters;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Droid.Controls;

namespace DortaRia.Droid.Converter
{
    public class SafetyCheckValueToImageValueConverter : MvxValueConverter<SafetyCheckValue, int>
    {
        protected override int Convert(
            SafetyCheckValue value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var hasCheckedMeansTrue = value.Group.CheckedMeansTrue();

            // Example: Checked null gives grey whatever the group; Checked false in a group where
            // CheckedMeansTrue is false also gives grey.
            if (!value.Checked.HasValue || (!hasCheckedMeansTrue && !value.Checked.Value))
            {
                return DortaRia.Mobile.Ppcc.Resource.Drawable.customersafetycheck_grey;
            }

            if (hasCheckedMeansTrue)
            {
                if (value.Checked.Value)
                {
                    return DortaRia.Mobile.Ppcc.Resource.Drawable.safetycheck_green;
                }
            }

            // Example: CheckedMeansTrue true with Checked false and State Yellow gives
            // safetycheck_yellow; any state other than Yellow gives safetycheck_red.
            return value.State == SafetyState.Yellow
                ? DortaRia.Mobile.Ppcc.Resource.Drawable.safetycheck_yellow
                : DortaRia.Mobile.Ppcc.Resource.Drawable.safetycheck_red;
        }
    }
}
