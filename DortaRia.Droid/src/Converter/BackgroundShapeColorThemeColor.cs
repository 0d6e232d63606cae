/*
 * Turns a numeric theme code into a background drawable by mapping each listed code to a theme's
 * action-bar colour resource and loading it against the application context. Codes without a case
 * fall back to an orange list-item colour, and several codes share one colour.
 */
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using System;
using System.Globalization;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    public class BackgroundShapeColorThemeColor : MvxValueConverter<int, Drawable>
    {
        protected override Drawable Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            int resItem;

            switch (value)
            {
                // C# matches cases by value, not by position, so this default placed first only
                // catches codes that have no case below: 1, 2, 21, negative numbers and anything
                // above 27.
                default:
                    resItem = Resource.Color.listitem_orange;
                    break;
                // Codes 0 and 6 both give the blue colour, so a change meant for the blue theme
                // has to be made in both cases.
                case 0://BlueTheme
                    resItem = Resource.Color.blueactionbarbg;
                    break;
                // Code 27 is the only case without a theme name, and it uses the settings category
                // background colour instead of an action-bar colour.
                case 27:
                    resItem = Resource.Color.settingscategbckg;
                    break;
                case 3://Default GreenTheme
                    resItem = Resource.Color.greenactionbarbg;
                    break;
                case 4://TealGreenTheme
                    resItem = Resource.Color.tealgreenactionbarbg;
                    break;
                // Codes 5, 14 and 15 all resolve to the same teal-blue colour; likewise 3 and 18
                // share green, and 23 and 25 share neon.
                case 5://TealBlueTheme
                    resItem = Resource.Color.tealblueactionbarbg;
                    break;
                case 6://BlueTheme
                    resItem = Resource.Color.blueactionbarbg;
                    break;
                case 7://VioletTheme
                    resItem = Resource.Color.violetactionbarbg;
                    break;
                case 8://PinkTheme
                    resItem = Resource.Color.pinkactionbarbg;
                    break;
                case 9://RedTheme
                    resItem = Resource.Color.redactionbarbg;
                    break;
                case 10://BrownTheme
                    resItem = Resource.Color.brownactionbarbg;
                    break;
                case 11://OrangeTheme
                    resItem = Resource.Color.orangeactionbarbg;
                    break;
                case 12://YellowTheme
                    resItem = Resource.Color.yellowactionbarbg;
                    break;
                case 13://DarkTheme
                    resItem = Resource.Color.darkactionbarbg;
                    break;
                case 14://TealBlueTheme
                    resItem = Resource.Color.tealblueactionbarbg;
                    break;
                case 15://TealBlueTheme
                    resItem = Resource.Color.tealblueactionbarbg;
                    break;
                case 16://LastSummerDayTheme
                    resItem = Resource.Color.lastsummerdayactionbarbg;
                    break;
                case 17://SunnyTheme
                    resItem = Resource.Color.sunnyactionbarbg;
                    break;
                case 18://GreenTheme
                    resItem = Resource.Color.greenactionbarbg;
                    break;
                case 19://BeeTheme
                    resItem = Resource.Color.beeactionbarbg;
                    break;
                case 20://ParrotTheme
                    resItem = Resource.Color.parrotactionbarbg;
                    break;
                case 22://MeadowTheme
                    resItem = Resource.Color.meadowactionbarbg;
                    break;
                case 23://NeonTheme
                    resItem = Resource.Color.neonactionbarbg;
                    break;
                case 24://PeachTheme
                    resItem = Resource.Color.peachactionbarbg;
                    break;
                case 25://NeonTheme
                    resItem = Resource.Color.neonactionbarbg;
                    break;
                // Code 26 uses the granite colour from the PELBENEX palette rather than an
                // action-bar resource.
                case 26://PELBENEXTheme
                    resItem = Resource.Color.pelbenex_granite;
                    break;
            }

            // The drawable is loaded again on every conversion through the application context,
            // not a view's context; for a plain colour value, Android returns a ColorDrawable.
            return ContextCompat.GetDrawable(Android.App.Application.Context, resItem);
        }
    }
}
