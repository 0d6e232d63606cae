/*
 * Picks the indicator colour for a safety-check value from its checked flag, its group's
 * CheckedMeansTrue rule and its state. It then reads that colour resource from the application
 * context for binding.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using MvvmCross.IoC;
using MvvmCross.Plugin.Color;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Droid.Converter
{
	public class SafetyCheckValueToColorValueConverter : MvxColorValueConverter<SafetyCheckValue>
	{
		protected override Color Convert(
			SafetyCheckValue value, object parameter,
			System.Globalization.CultureInfo culture)
		{
			var context = Application.Context;
			var hasCheckedMeansTrue = value.Group.CheckedMeansTrue();

			// Grey when the check is unanswered, or when the group does not treat checked as true
			// and the box is unchecked.
			if (!value.Checked.HasValue || (!hasCheckedMeansTrue && !value.Checked.Value))
			{
				return GetColorFromResource(context, Mobile.Ppcc.Resource.Color.checkgrey);
			}

			if (hasCheckedMeansTrue)
			{
				if (value.Checked.Value)
				{
					return GetColorFromResource(context, Mobile.Ppcc.Resource.Color.checkgreen);
				}
			}

			// Reached when CheckedMeansTrue holds but the box is unchecked, or does not hold but
			// the box is checked: a Yellow state gives yellow, and any other state gives red.
			return GetColorFromResource(
				context,
				value.State == SafetyState.Yellow
					? Mobile.Ppcc.Resource.Color.checkyellow
					: Mobile.Ppcc.Resource.Color.checkred);
		}

		private static Color GetColorFromResource(Context context, int resourceId)
		{
			return Color.FromArgb(ContextCompat.GetColor(context, resourceId));
		}
	}
}
