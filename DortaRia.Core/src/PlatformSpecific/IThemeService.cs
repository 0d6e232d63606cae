/*
 * Six colour themes, with a light and a dark member for each of blue, green and purple. A service
 * exposes the current theme, the selectable list and a switch call.
 */
using System.Collections.Generic;

namespace DortaRia.Core.PlatformSpecific
{
    public enum ThemeType
    {
        BlueLight,
        BlueDark,
        GreenLight,
        GreenDark,
        PurpleLight,
        PurpleDark
    }

    public interface IThemeService
    {
        ThemeType CurrentTheme { get; }
        List<ThemeType> ThemeTypes { get; }
        void SwitchTheme(ThemeType theme);
    }
}
