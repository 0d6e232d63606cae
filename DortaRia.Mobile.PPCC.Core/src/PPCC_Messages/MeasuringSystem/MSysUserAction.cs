/*
 * The user action a measuring system asks for: none, or switch to run position.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum MSysUserAction
    {
        None,
        SwitchToRunPosition
    }
}
