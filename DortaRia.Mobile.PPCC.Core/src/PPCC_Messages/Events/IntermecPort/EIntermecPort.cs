/*
 * Names port A or port B, with Unknown as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.IntermecPort
{
    public enum EIntermecPort
    {
        Unknown = 0,
        A = 1,
        B = 2
    }
}
