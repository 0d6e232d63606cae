/*
 * Turns a tour's visual state into a themed Android drawable for a binding. Convert asks
 * GetResourceId for a drawable resource id and then loads it through the application context.
 * GetResourceId reads the current colour theme from the resolved work context and hands the state
 * to one of the per-theme Draw methods. Each Draw method maps NotStarted and Started to that
 * theme's own drawables and maps Hidden to the single shared tour_hidden drawable. Each Draw
 * method throws for any other state, and a theme without its own case falls back to the default
 * set.
 */
using System.Globalization;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using Android.App;
using AndroidX.Core.Content;
using Android.Graphics.Drawables;
using MvvmCross.Converters;
using ColorTheme = DortaRia.Core.FVDB.DBEnum.ColorTheme;
using Resource = DortaRia.Droid.Resource;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// MvvmCross calls Convert with the bound TourVisualState. The converter holds no fields, so
    /// one instance can serve any number of bindings.
    /// </summary>
    public class TourStateToIconStyleValueConverter : MvxValueConverter<TourVisualState, Drawable>
    {
        /// <summary>
        /// Uses Application.Context rather than an activity, so any theme attributes inside the
        /// drawable resolve against the application context, not the hosting activity. An
        /// ArgumentOutOfRangeException from a Draw method passes straight out of here.
        /// </summary>
        protected override Drawable Convert(TourVisualState value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return ContextCompat.GetDrawable(Application.Context, GetResourceId(value));
        }

        /// <summary>
        /// Maps the current colour theme to the set of drawables for the given state. Several
        /// themes share one set: Celestial and BlueJay use the blue circles, Welmevia,
        /// WelmeviaSwitchless and TealBlue use teal blue, PelsaVio and Green use green, and Neon and
        /// NeonHover use neon.
        /// </summary>
        private int GetResourceId(TourVisualState state)
        {
            // The work context is resolved on every conversion instead of being cached. If
            // CurrentTheme changes, the next binding update picks up the new set without
            // recreating the converter.
            var workContext = UI.Resolve<IWorkContext>();
            switch (workContext.CurrentTheme)
            {
                case ColorTheme.Celestial:
                    return DrawBlueCircles(state);
                case ColorTheme.DortaRiaDefault:
                    return DrawDortariaDefaultCircles(state);
                case ColorTheme.Green:
                    return DrawGreenCircles(state);
                case ColorTheme.TealGreen:
                    return DrawTealGreenCircles(state);
                case ColorTheme.TealBlue:
                    return DrawTealBlueCircles(state);
                case ColorTheme.BlueJay:
                    return DrawBlueCircles(state);
                case ColorTheme.Violet:
                    return DrawVioletCircles(state);
                case ColorTheme.Pink:
                    return DrawPinkCircles(state);
                case ColorTheme.Red:
                    return DrawRedCircles(state);
                case ColorTheme.Brown:
                    return DrawBrownCircles(state);
                case ColorTheme.Orange:
                    return DrawOrangeCircles(state);
                case ColorTheme.Yellow:
                    return DrawYellowCircles(state);
                case ColorTheme.Dark:
                    return DrawDarkCircles(state);
                case ColorTheme.Welmevia:
                    return DrawTealBlueCircles(state);
                case ColorTheme.WelmeviaSwitchless:
                    return DrawTealBlueCircles(state);
                case ColorTheme.LastSummerDay:
                    return DrawLastSummerDayCircles(state);
                case ColorTheme.Sunny:
                    return DrawSunnyCircles(state);
                case ColorTheme.PelsaVio:
                    return DrawGreenCircles(state);
                case ColorTheme.Bee:
                    return DrawBeeCircles(state);
                case ColorTheme.Parrot:
                    return DrawParrotCircles(state);
                case ColorTheme.Meadow:
                    return DrawMeadowCircles(state);
                case ColorTheme.Neon:
                    return DrawNeonCircles(state);
                case ColorTheme.Peach:
                    return DrawPeachCircles(state);
                case ColorTheme.NeonHover:
                    return DrawNeonCircles(state);
                case ColorTheme.PELBENEX:
                    return DrawPelbenexCircles(state);
                // Any ColorTheme value without a case above, including a cast number outside the
                // enum, lands here and gets the DortaRia default set rather than an exception. Add
                // a case above when a theme needs its own drawables.
                default:
                    return DrawDortariaDefaultCircles(state);
            }
        }

        /// <summary>
        /// The default set, used for DortaRiaDefault and for any theme GetResourceId does not list.
        /// It is the only set whose state drawables carry no colour suffix; for example, Started
        /// gives tour_started. It is public, so other code can call it, or any Draw method,
        /// directly and gets the same exception for an unmapped state.
        /// </summary>
        public int DrawDortariaDefaultCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started;
                case TourVisualState.Hidden:
                    // tour_hidden is the one drawable every Draw method returns for Hidden, so
                    // changing it alters the hidden icon in all themes at once.
                    return Resource.Drawable.tour_hidden;
                // Reached only by a TourVisualState value outside the three named ones, such as an
                // integer cast. Every Draw method ends this way, naming "state" as the bad
                // parameter, and Convert then produces no drawable.
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Also serves the PelsaVio theme.
        /// </summary>
        public int DrawGreenCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    // Example: the PelsaVio theme with NotStarted routes here from GetResourceId
                    // and gives tour_not_started_green.
                    return Resource.Drawable.tour_not_started_green;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_green;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// GetResourceId calls this only for TealGreen. Its tealgreen-suffixed drawables are
        /// separate from the tealblue set, so the two teal themes can look different.
        /// </summary>
        public int DrawTealGreenCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_tealgreen;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_tealgreen;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Also serves the Welmevia and WelmeviaSwitchless themes.
        /// </summary>
        public int DrawTealBlueCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    // Example: WelmeviaSwitchless with Started resolves to tour_started_tealblue,
                    // the same icon that Welmevia and TealBlue get.
                    return Resource.Drawable.tour_not_started_tealblue;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_tealblue;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Example: BlueJay with NotStarted resolves to tour_not_started_blue, the same drawable
        /// Celestial shows.
        /// </summary>
        public int DrawBlueCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_blue;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_blue;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// GetResourceId reaches this only for Violet. NotStarted and Started take the
        /// violet-suffixed drawables.
        /// </summary>
        public int DrawVioletCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_violet;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_violet;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Pink theme only. Started gives tour_started_pink, and Hidden uses the
        /// shared tour_hidden.
        /// </summary>
        public int DrawPinkCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_pink;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_pink;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Red theme only. As in every set here, only the NotStarted and Started icons
        /// carry the theme.
        /// </summary>
        public int DrawRedCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_red;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_red;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Brown theme only. Example: NotStarted gives tour_not_started_brown.
        /// </summary>
        public int DrawBrownCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_brown;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_brown;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Orange theme only. A new TourVisualState needs a case here and in every
        /// other Draw method, or it throws.
        /// </summary>
        public int DrawOrangeCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_orange;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_orange;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Yellow theme only. Example: Started gives tour_started_yellow.
        /// </summary>
        public int DrawYellowCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_yellow;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_yellow;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Dark theme only. Hidden still uses the same tour_hidden drawable as every
        /// other theme.
        /// </summary>
        public int DrawDarkCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_dark;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_dark;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Reached for LastSummerDay. The resource names drop the capitals, as in
        /// tour_not_started_lastsummerday.
        /// </summary>
        public int DrawLastSummerDayCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_lastsummerday;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_lastsummerday;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Sunny theme only. Example: Started gives tour_started_sunny.
        /// </summary>
        public int DrawSunnyCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_sunny;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_sunny;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Bee theme only. Its pair is tour_not_started_bee and tour_started_bee.
        /// </summary>
        public int DrawBeeCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_bee;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_bee;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Parrot theme only. Example: NotStarted gives tour_not_started_parrot.
        /// </summary>
        public int DrawParrotCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_parrot;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_parrot;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Meadow theme only. Started gives tour_started_meadow.
        /// </summary>
        public int DrawMeadowCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_meadow;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_meadow;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Example: NeonHover with Started resolves to tour_started_neon, the same drawable that
        /// plain Neon uses.
        /// </summary>
        public int DrawNeonCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_neon;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_neon;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Used for the Peach theme only. NotStarted gives tour_not_started_peach.
        /// </summary>
        public int DrawPeachCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_peach;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_peach;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// Reached for the PELBENEX theme. The enum member is upper case, but the drawables use a
        /// lowercase suffix, as in tour_started_pelbenex.
        /// </summary>
        public int DrawPelbenexCircles(TourVisualState state)
        {
            switch (state)
            {
                case TourVisualState.NotStarted:
                    return Resource.Drawable.tour_not_started_pelbenex;
                case TourVisualState.Started:
                    return Resource.Drawable.tour_started_pelbenex;
                case TourVisualState.Hidden:
                    return Resource.Drawable.tour_hidden;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }
    }
}
