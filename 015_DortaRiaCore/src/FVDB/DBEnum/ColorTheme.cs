namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// ThemeDefault is 0 and ThemeGreen jumps to 3, so 1 and 2 are unused.
    /// </summary>
    public enum ColorTheme
    {
        ThemeDefault,
        ThemeGreen = 3,
        ThemeTealgreen,
        ThemeTealblue,
        ThemeBlue,
        ThemeViolet,
        ThemePink,
        ThemeRed,
        ThemeBrown,
        ThemeOrange,
        ThemeYellow,
        ThemeDark,
        ThemeFrozen,
        ThemeSilence,
        ThemeLastsummerday,
        ThemeSunny,
        ThemeCitrus,
        ThemeBee,
        ThemeParrot,
        /// <summary>
        /// Meadow is pinned to 22, leaving 21 unused; Neon to DortaRia follow as 23 to 27.
        /// </summary>
        ThemeMeadow = 22,
        ThemeNeon,
        ThemePeach,
        ThemeHalloween,
        ThemePELBENEX,
        ThemeDortaRia
    }
}
