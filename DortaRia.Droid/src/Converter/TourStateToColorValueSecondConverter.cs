/*
 * Converts a tour's visual state into a System.Drawing.Color for MvvmCross bindings, choosing the
 * colour from the app's current theme. Convert passes the state to GetResourceId, which reads the
 * current theme from an IWorkContext and hands the state to one per-theme method. That method maps
 * the state to an Android colour resource id. ContextCompat.GetColor then turns the id into a
 * packed ARGB integer, and Color.FromArgb wraps it. No result is cached, so each conversion reads
 * the theme again, and several themes share one resource set.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using MvvmCross.Plugin.Color;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// The generic argument limits the binding source to TourVisualState, and the base class takes
    /// the Color returned by Convert for the bound view.
    /// </summary>
    public class TourStateToColorValueSecondConverter : MvxColorValueConverter<TourVisualState>
    {
        /// <summary>
        /// The parameter and culture arguments are ignored: only the state and the current theme
        /// decide the colour. A state outside the three handled values throws
        /// ArgumentOutOfRangeException from the per-theme method, and nothing here catches it.
        /// </summary>
        protected override Color Convert(TourVisualState value, object parameter, CultureInfo culture)
        {
            // GetColor resolves the id against the application context rather than any activity
            // and returns an int in AARRGGBB layout. Color.FromArgb(int) reads that same layout,
            // so the resource's alpha is kept.
            return Color.FromArgb(AndroidX.Core.Content.ContextCompat.GetColor(Android.App.Application.Context, GetResourceId(value)));
        }

        /// <summary>
        /// Returns a Resource.Color id, not a colour value. Every branch either returns an id or,
        /// for an unknown state, lets the chosen method throw, so the caller never gets an unset
        /// value.
        /// </summary>
        private int GetResourceId(TourVisualState state)
        {
            // The work context is held only in this local and is not stored in a field, so a theme
            // change shows up in the next conversion. Bindings that are not converted again keep
            // their old colour.
            var workContext = UI.Resolve<IWorkContext>();
            switch (workContext.CurrentTheme)
            {
                // ColorTheme.Default maps to the blue set, not the Dortaria set. Only themes
                // missing from this switch reach the Dortaria set through the default branch.
                case ColorTheme.Default:
                    return GetBlueThemeResourceIds(state);
                case ColorTheme.Dortaria:
                    // Example: with theme Dortaria and state IsWaiting, this returns
                    // Resource.Color.tourqueued, the same id that IsQueued gets.
                    return GetDortariaDefaultThemeResourceIds(state);
                case ColorTheme.Green:
                    return GetGreenThemeResourceIds(state);
                case ColorTheme.TealGreen:
                    return GetTealGreenThemeResourceIds(state);
                case ColorTheme.TealBlue:
                    return GetTealBlueThemeResourceIds(state);
                case ColorTheme.Blue:
                    return GetBlueThemeResourceIds(state);
                case ColorTheme.Violet:
                    return GetVioletThemeResourceIds(state);
                case ColorTheme.Pink:
                    return GetPinkThemeResourceIds(state);
                case ColorTheme.Red:
                    return GetRedThemeResourceIds(state);
                case ColorTheme.Brown:
                    return GetBrownThemeResourceIds(state);
                case ColorTheme.Orange:
                    return GetOrangeThemeResourceIds(state);
                case ColorTheme.Yellow:
                    return GetYellowThemeResourceIds(state);
                case ColorTheme.Dark:
                    return GetDarkThemeResourceIds(state);
                case ColorTheme.TealWhite:
                    return GetTealBlueThemeResourceIds(state);  // same as TealBlue
                case ColorTheme.Blackwhite:
                    return GetTealBlueThemeResourceIds(state);  // same as TealBlue
                case ColorTheme.LastSummerDay:
                    return GetLastSummerDayThemeResourceIds(state);
                case ColorTheme.Sunny:
                    return GetSunnyThemeResourceIds(state);
                case ColorTheme.Grass:
                    return GetGreenThemeResourceIds(state);
                case ColorTheme.Bee:
                    return GetBeeThemeResourceIds(state);
                case ColorTheme.Parrot:
                    return GetParrotThemeResourceIds(state);
                case ColorTheme.Meadow:
                    return GetMeadowThemeResourceIds(state);
                case ColorTheme.Neon:
                    return GetNeonThemeResourceIds(state);
                case ColorTheme.Peach:
                    return GetPeachThemeResourceIds(state);
                case ColorTheme.Cool:
                    // Cool has no set of its own. It shares the Neon set, so Cool and Neon show
                    // the same neonactionbarbg colour for a tour in progress.
                    return GetNeonThemeResourceIds(state);
                case ColorTheme.Pelbenex:
                    return GetPelbenexThemeResourceIds(state);
                // Any theme value not listed above, including values added to the enum later,
                // falls back to the Dortaria set instead of throwing. Only an unknown state
                // throws.
                default:
                    return GetDortariaDefaultThemeResourceIds(state);
            }
        }

        /// <summary>
        /// The Dortaria set is the only one whose queued and waiting colour is not white. It uses
        /// tourqueued for both, against tourstarted for a tour in progress.
        /// </summary>
        public int GetDortariaDefaultThemeResourceIds(TourVisualState state)
        {
            // Only IsInProgress, IsQueued and IsWaiting are handled. Any other value, such as an
            // integer cast to the enum or a member added later, goes to the default branch and
            // throws.
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.tourstarted;

                case TourVisualState.IsQueued:
                    return Resource.Color.tourqueued;

                case TourVisualState.IsWaiting:
                    return Resource.Color.tourqueued;

                default:
                    // The exception passes out through GetResourceId and Convert uncaught. A new
                    // TourVisualState member therefore needs a case in every set method in this
                    // class.
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// This set is shared by the Green and Grass themes. In-progress uses the theme's action
        /// bar colour and both other states use white, as in every set below except Dortaria.
        /// </summary>
        public int GetGreenThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.greenactionbarbg;

                // Queued and waiting return the same id here, so a view coloured by this converter
                // cannot tell those two states apart under this theme.
                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// In GetResourceId this set is chosen only for the TealGreen theme. It differs from the
        /// other white-based sets only in the in-progress resource, tealgreenactionbarbg.
        /// </summary>
        public int GetTealGreenThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.tealgreenactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Three themes use this set in GetResourceId: TealBlue, TealWhite and Blackwhite. Changing
        /// a resource here changes all three at once.
        /// </summary>
        public int GetTealBlueThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.tealblueactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Both ColorTheme.Default and ColorTheme.Blue reach this set, so the default theme shows
        /// blueactionbarbg for a tour in progress.
        /// </summary>
        public int GetBlueThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.blueactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// This set and every set after it up to Peach is chosen for one theme only, except Neon,
        /// which Cool shares. Each differs only in its in-progress resource.
        /// </summary>
        public int GetVioletThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.violetactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Pink theme selects this set. Queued and waiting both fall back to white.
        /// </summary>
        public int GetPinkThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.pinkactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Red theme selects this set. The in-progress id is redactionbarbg.
        /// </summary>
        public int GetRedThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.redactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Brown theme selects this set. Like the sets around it, it throws for any state
        /// other than the three handled ones.
        /// </summary>
        public int GetBrownThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.brownactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Orange theme selects this set.
        /// </summary>
        public int GetOrangeThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.orangeactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Yellow theme selects this set. Queued and waiting tours are white here too, the
        /// same as in every other non-Dortaria set.
        /// </summary>
        public int GetYellowThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.yellowactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// The Dark theme also uses white for queued and waiting tours. Only the in-progress
        /// colour, darkactionbarbg, follows the theme.
        /// </summary>
        public int GetDarkThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.darkactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the LastSummerDay theme selects this set.
        /// </summary>
        public int GetLastSummerDayThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.lastsummerdayactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Sunny theme selects this set.
        /// </summary>
        public int GetSunnyThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.sunnyactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Bee theme selects this set.
        /// </summary>
        public int GetBeeThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.beeactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Parrot theme selects this set.
        /// </summary>
        public int GetParrotThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.parrotactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Meadow theme selects this set.
        /// </summary>
        public int GetMeadowThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.meadowactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// GetResourceId sends both Neon and Cool here, so an edit to this method changes both
        /// themes.
        /// </summary>
        public int GetNeonThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.neonactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Only the Peach theme selects this set. It follows the same three-state pattern as the
        /// sets above it.
        /// </summary>
        public int GetPeachThemeResourceIds(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.peachactionbarbg;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Unlike the other sets, the in-progress colour here is pelbenex_sky rather than an
        /// ...actionbarbg resource.
        /// </summary>
        public int GetPelbenexThemeResourceIds(TourVisualState state)
        {
            // The queued and waiting branches match the other non-Dortaria sets and return white,
            // and an unknown state throws in the same way.
            switch (state)
            {
                case TourVisualState.IsInProgress:
                    return Resource.Color.pelbenex_sky;

                case TourVisualState.IsQueued:
                    return Resource.Color.white;

                case TourVisualState.IsWaiting:
                    return Resource.Color.white;

                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }
    }
}
