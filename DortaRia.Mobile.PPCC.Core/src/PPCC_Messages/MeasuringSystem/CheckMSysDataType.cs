/*
 * Three-way answer to a measuring-system data check: no, yes, or yes but unaccounted.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum CheckMSysDataType
    {
        No,
        Yes,
        YesButUnaccounted
    }
}
