/*
 * Chooses a background drawable from an integer code. Only the value 26 maps to a drawable, loaded
 * from the pelbenex_granite colour resource; every other value returns null, so the bound view
 * receives no drawable.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.IoC;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data.TaskDefinition;
using DortaRia.Droid.Helper;
using Color = Android.Graphics.Color;

namespace DortaRia.Droid.Converter
{
	public class SafetyCheckBackgroundThemeColor :  MvxValueConverter<int, Drawable>
	{
		protected override Drawable Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			switch (value)
			{
				case 26:
					return ContextCompat.GetDrawable(Application.Context, Mobile.Ppcc.Resource.Color.pelbenex_granite);
			}
			return null;
		}
	}
}
