/*
 * Five init stages numbered 0 to 4; notInitialize is the default zero.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum ProgInitState
    {
        notInitialize,
        grunddaten,
        loadDBSettings,
        imagesLoad,
        gebietsDaten
    }
}
