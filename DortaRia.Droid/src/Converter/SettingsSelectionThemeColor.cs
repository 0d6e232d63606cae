/*
 * Chooses the background drawable for a settings selection from the current colour theme. Selected
 * entries (value true) get the theme's accent colour resource, while unselected ones always get
 * settingsmaingrey, so only the selected look changes with the theme.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.IoC;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Droid.Converter
{
	/// <summary>
	/// Marked to be skipped by MvvmCross convention-based registration.
	/// </summary>
	[MvxUnconventional]
	public class SettingsSelectionThemeColor : MvxValueConverter<bool, Drawable>
	{
		protected override Drawable Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Resolved on each call instead of being stored, so the theme in effect at conversion
			// time is the one used.
			var currentTheme = DortaRia.Core.UI.Resolve<IWorkContext>().CurrentTheme;
			int resourceId;
			// Several themes share one accent: Default and Blue use blueactionbarbg; BlueGreen,
			// Ocean and Sea use tealblueactionbarbg; Green and Tree use greenactionbarbg; Neon and
			// LilaPurple use neonactionbarbg.
			switch (currentTheme)
			{
				case ColorTheme.Default:
					// Example: with the Default theme, true gives blueactionbarbg and false gives
					// settingsmaingrey.
					resourceId = value? Mobile.Ppcc.Resource.Color.blueactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Cm2016:
					resourceId = value ? Mobile.Ppcc.Resource.Color.settingsgreen : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Green:
					resourceId = value ? Mobile.Ppcc.Resource.Color.greenactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.GreenBlue:
					resourceId = value ? Mobile.Ppcc.Resource.Color.tealgreenactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.BlueGreen:
					resourceId = value ? Mobile.Ppcc.Resource.Color.tealblueactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Blue:
					resourceId = value ? Mobile.Ppcc.Resource.Color.blueactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Violet:
					resourceId = value ? Mobile.Ppcc.Resource.Color.violetactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Pink:
					resourceId = value ? Mobile.Ppcc.Resource.Color.pinkactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Red:
					resourceId = value ? Mobile.Ppcc.Resource.Color.redactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Brown:
					resourceId = value ? Mobile.Ppcc.Resource.Color.brownactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Orange:
					resourceId = value ? Mobile.Ppcc.Resource.Color.orangeactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Yellow:
					resourceId = value ? Mobile.Ppcc.Resource.Color.yellowactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Olive:
					// Olive takes its accent from darkactionbarline, a line colour, instead of an
					// action-bar background.
					resourceId = value ? Mobile.Ppcc.Resource.Color.darkactionbarline : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Ocean:
					resourceId = value ? Mobile.Ppcc.Resource.Color.tealblueactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Sea:
					resourceId = value ? Mobile.Ppcc.Resource.Color.tealblueactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Lakeshore:
					resourceId = value ? Mobile.Ppcc.Resource.Color.lastsummerdayactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Sun:
					resourceId = value ? Mobile.Ppcc.Resource.Color.sunnyactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Tree:
					resourceId = value ? Mobile.Ppcc.Resource.Color.greenactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Bee:
					// Bee also uses a line resource, beeactionbarline.
					resourceId = value ? Mobile.Ppcc.Resource.Color.beeactionbarline : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Parrot:
					resourceId = value ? Mobile.Ppcc.Resource.Color.parrotactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Meadow:
					resourceId = value ? Mobile.Ppcc.Resource.Color.meadowactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Neon:
					resourceId = value ? Mobile.Ppcc.Resource.Color.neonactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.Peach:
					resourceId = value ? Mobile.Ppcc.Resource.Color.peachactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.LilaPurple:
					resourceId = value ? Mobile.Ppcc.Resource.Color.neonactionbarbg : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				case ColorTheme.PelbenexLightBlue:
					resourceId = value ? Mobile.Ppcc.Resource.Color.pelbenex_sky : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;

				// A theme not listed above falls back to listitem_orange when selected.
				default:
					resourceId = value ? Mobile.Ppcc.Resource.Color.listitem_orange : Mobile.Ppcc.Resource.Color.settingsmaingrey;
					break;
			}

			// Guards against an id of zero or less, which yields no drawable instead of a resource
			// lookup.
			if (resourceId <= 0)
			{
				return null;
			}

			// The colour resource id is loaded as a drawable from the application context, so the
			// view receives a drawable rather than a colour value.
			return ContextCompat.GetDrawable(Application.Context, resourceId);
		}
	}
}
