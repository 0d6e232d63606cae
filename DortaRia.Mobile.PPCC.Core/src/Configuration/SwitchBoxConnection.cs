/*
 * Names the switch box attachment choices. There is no None member, so the zero default is
 * IntermecPortA.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum SwitchBoxConnection
    {
        IntermecPortA = 0,
        IntermecPortB = 1,
        Bluetooth = 2,
        Box = 3
    }
}
