/*
 * Platform hook that applies a given ThemeMode or toggles between day and night.
 */
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.PlatformSpecific
{
    public interface IDayNightThemeSwitchHelper
    {
        void SwitchTheme(ThemeMode theme);
        void ToggleDayNightMode();
    }
}
