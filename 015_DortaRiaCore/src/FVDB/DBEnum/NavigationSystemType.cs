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
        DefaultGpx
    }
}
