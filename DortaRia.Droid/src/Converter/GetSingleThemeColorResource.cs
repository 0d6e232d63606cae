/*
 * Resolves the colour resource for one of three slots of the app's current colour theme. The theme
 * comes from the IWorkContext service, resolved through UI on every call, and the int argument
 * picks slot 0, 1 or 2. Most themes return their own action-bar background, action-bar line and
 * line-button colours for those slots; several borrow colours from other themes, and themes
 * without a case use a generic set. Only the resource id is returned, and callers such as
 * GetSingleThemeColorDrawableConverter load the drawable.
 */
using System;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using _Microsoft.Android.Resource.Designer;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Holds no state, so a result depends only on the argument and on the theme read at call time.
    /// </summary>
    public static class GetSingleThemeColorResource
    {
        /// <summary>
        /// For example, under the Violet theme an index of 1 returns violetactionbarline and an
        /// index of 3 throws.
        /// </summary>
        public static int GetThemeResource(int value)
        {
            // The theme is looked up on each call rather than cached, so a changed theme is picked
            // up by the next conversion.
            var CurrentTheme = UI.Resolve<IWorkContext>().CurrentTheme;

            // Every case returns or throws from its inner switch, so no case falls through and
            // control never reaches the end of the outer switch.
            switch (CurrentTheme)
            {
                // Blue's line and line-button resources are also used by TealBlueCC, and its line
                // button also by Meadow, so editing those resources changes those themes too.
                case ColorTheme.Blue:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.blueactionbarbg;
                        case 1:
                            return Resource.Color.blueactionbarline;
                        case 2:
                            return Resource.Color.blueactionbarlinebutton;

                        // Indices outside 0 to 2, negatives included, throw in every theme; the
                        // message carries the bad index and the parameter name is "value".
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Green's background colour also serves as slot 0 of Citrus.
                case ColorTheme.Green:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.greenactionbarbg;
                        case 1:
                            return Resource.Color.greenactionbarline;
                        case 2:
                            return Resource.Color.greenactionbarlinebutton;

                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.TealGreen:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.tealgreenactionbarbg;
                        case 1:
                            return Resource.Color.tealgreenactionbarline;
                        case 2:
                            return Resource.Color.tealgreenactionbarlinebutton;

                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // The teal-blue background is also slot 0 of TealBlueCC and TealBlueDark.
                case ColorTheme.TealBlue:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.tealblueactionbarbg;
                        case 1:
                            return Resource.Color.tealblueactionbarline;
                        case 2:
                            return Resource.Color.tealblueactionbarlinebutton;

                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.Violet:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.violetactionbarbg;
                        case 1:
                            return Resource.Color.violetactionbarline;
                        case 2:
                            return Resource.Color.violetactionbarlinebutton;

                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.Pink:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.pinkactionbarbg;
                        case 1:
                            return Resource.Color.pinkactionbarline;
                        case 2:
                            return Resource.Color.pinkactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.Red:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.redactionbarbg;
                        case 1:
                            return Resource.Color.redactionbarline;
                        case 2:
                            return Resource.Color.redactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.Brown:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.brownactionbarbg;
                        case 1:
                            return Resource.Color.brownactionbarline;
                        case 2:
                            return Resource.Color.brownactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Orange's line colour is also what NeonCC returns for slot 2.
                case ColorTheme.Orange:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.orangeactionbarbg;
                        case 1:
                            return Resource.Color.orangeactionbarline;
                        case 2:
                            return Resource.Color.orangeactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }
                case ColorTheme.Yellow:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.yellowactionbarbg;
                        case 1:
                            return Resource.Color.yellowactionbarline;
                        case 2:
                            return Resource.Color.yellowactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Dark's line and line-button colours are also used by TealBlueDark, so changing
                // them affects both themes.
                case ColorTheme.Dark:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.darkactionbarbg;
                        case 1:
                            return Resource.Color.darkactionbarline;
                        case 2:
                            return Resource.Color.darkactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // TealBlueCC pairs the teal-blue background with Blue's line and line-button
                // colours.
                case ColorTheme.TealBlueCC:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.tealblueactionbarbg;
                        case 1:
                            return Resource.Color.blueactionbarline;
                        case 2:
                            return Resource.Color.blueactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // TealBlueDark pairs the teal-blue background with Dark's line and line-button
                // colours.
                case ColorTheme.TealBlueDark:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.tealblueactionbarbg;
                        case 1:
                            return Resource.Color.darkactionbarline;
                        case 2:
                            return Resource.Color.darkactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // LastSummerDay's line and line-button colours also serve Sunny.
                case ColorTheme.LastSummerDay:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.lastsummerdayactionbarbg;
                        case 1:
                            return Resource.Color.lastsummerdayactionbarline;
                        case 2:
                            return Resource.Color.lastsummerdayactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Sunny has its own background but reuses LastSummerDay's line and line-button
                // colours, so editing those resources changes both themes.
                case ColorTheme.Sunny:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.sunnyactionbarbg;
                        case 1:
                            return Resource.Color.lastsummerdayactionbarline;
                        case 2:
                            return Resource.Color.lastsummerdayactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Citrus takes Green's background for slot 0 and Sunny's background colour for the
                // line slot; only its line button has a Citrus resource.
                case ColorTheme.Citrus:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.greenactionbarbg;
                        case 1:
                            return Resource.Color.sunnyactionbarbg;
                        case 2:
                            return Resource.Color.citrusactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                case ColorTheme.Bee:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.beeactionbarbg;
                        case 1:
                            return Resource.Color.beeactionbarline;
                        case 2:
                            return Resource.Color.beeactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }


                // Parrot's line-button colour is also what NeonCC returns for slot 1.
                case ColorTheme.Parrot:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.parrotactionbarbg;
                        case 1:
                            return Resource.Color.parrotactionbarline;
                        case 2:
                            return Resource.Color.parrotactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }


                // Meadow's background and line are its own, but its line button comes from Blue.
                case ColorTheme.Meadow:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.meadowactionbarbg;
                        case 1:
                            return Resource.Color.meadowactionbarline;
                        case 2:
                            return Resource.Color.blueactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Neon's background is also used by NeonCC, and its line and line button by Peach.
                case ColorTheme.Neon:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.neonactionbarbg;
                        case 1:
                            return Resource.Color.neonactionbarline;
                        case 2:
                            return Resource.Color.neonactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Peach reuses Neon's line and line-button colours under its own background.
                case ColorTheme.Peach:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.peachactionbarbg;
                        case 1:
                            return Resource.Color.neonactionbarline;
                        case 2:
                            return Resource.Color.neonactionbarlinebutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // NeonCC uses Neon's background, returns Parrot's line-button colour for slot 1
                // and Orange's line colour for slot 2, so here the resource names do not follow
                // the slot order.
                case ColorTheme.NeonCC:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.neonactionbarbg;
                        case 1:
                            return Resource.Color.parrotactionbarlinebutton;
                        case 2:
                            return Resource.Color.orangeactionbarline;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // For PELBENEX, slots 0 and 2 return the same colour.
                case ColorTheme.PELBENEX:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.pelbenex_indigo;
                        case 1:
                            return Resource.Color.pelbenex_sky;
                        case 2:
                            return Resource.Color.pelbenex_indigo;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }

                // Themes without a case, including any added to ColorTheme later, fall back to the
                // generic action-bar, subject-text and up-button colours instead of throwing.
                default:
                    switch (value)
                    {
                        case 0:
                            return Resource.Color.actionbarbg;
                        case 1:
                            return Resource.Color.subjecttxt;
                        case 2:
                            return Resource.Color.upbutton;
                        default:
                            throw new ArgumentException("GetThemeResource: unknown value " + value.ToString(), "value");
                    }
            }

        }
    }
}
