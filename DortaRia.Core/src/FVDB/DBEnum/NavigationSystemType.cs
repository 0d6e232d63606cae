namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// None is 0, the default.
    /// </summary>
    public enum NavigationSystemType
    {
        None,
        TomTom,
        AlkCoPilot,
        Cyradex,
        Ptv,
        Cyradex3DTruck,
        Cyradex3DFleet,
        DefaultGpx,
        // The names the Android navigation factory uses: the Cyradex apps and the GPX export.
        Cyradex_Android_DortaRia = Cyradex,
        Cyradex_Android_TTS = Cyradex3DTruck,
        Cyradex_Android_TalvoTix = Cyradex3DFleet,
        Maplink_Android = DefaultGpx
    }
}
