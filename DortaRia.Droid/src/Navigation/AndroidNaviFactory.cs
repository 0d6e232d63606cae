using DortaRia.Mobile.Ppcc.Shared.Droid.Cyradex;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.PlatformSpecific;

namespace DortaRia.Droid.Navigation
{
    /// <summary>
    /// Maps each navigation system type to an implementation. Every Cyradex variant shares one class
    /// and differs only by its version.
    /// </summary>
    public class AndroidNaviFactory : INaviFactory
    {
        public INavi CreateInstance(NavigationSystemType type)
        {
            switch (type)
            {
                case NavigationSystemType.Cyradex_Android_DortaRia:
                    return new CyradexNavi(CyradexVersion.DortaRia);
                case NavigationSystemType.Cyradex_Android_TTS:
                    return new CyradexNavi(CyradexVersion.TTS);
                case NavigationSystemType.Cyradex_Android_TalvoTix:
                    return new CyradexNavi(CyradexVersion.TalvoTix);
                case NavigationSystemType.Maplink_Android:
                    return new GpxNavi();
                // Any type not listed, including newly added enum values, falls back to the system
                // map app through geo URIs, so this never throws.
                default:
                    return new DefaultNavi();
            }
        }
    }
}
