/*
 * Builds an INavi for a NavigationSystemType; the result is IDisposable, so callers own its
 * disposal.
 */
using DortaRia.Core.FVDB.DBEnum;

namespace DortaRia.Core.PlatformSpecific
{
    public interface INaviFactory
    {
        INavi CreateInstance(NavigationSystemType navi);
    }
}
